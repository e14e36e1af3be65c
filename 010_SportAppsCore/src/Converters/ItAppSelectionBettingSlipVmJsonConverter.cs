/*
 * Builds an ItAppSelectionBettingSlipVm from a JSON object through its constructor, reading the
 * Odds, Handicap and IsHandicapDisplay properties.
 */
using System;
using Newtonsoft.Json.Linq;
using Sport.Apps.Core.Vm;
using Sport.Common.Json;

namespace Sport.Apps.Core.Converters
{
    public class ItAppSelectionBettingSlipVmJsonConverter : JsonCreationConverter<IAppSelectionBettingSlipVm>
    {
        protected override IAppSelectionBettingSlipVm Create(Type objectType, JObject jObject)
        {
            // Odds is read as a plain decimal. Handicap is read as a nullable decimal, so a
            // missing or null value gives null.
            var odds = (decimal)jObject["Odds"];
            var handicap = (decimal?)jObject["Handicap"];
            // Stays true when the JSON has no IsHandicapDisplay property.
            var isHandicapDisplay = true;
            JToken dummy;
            if (jObject.TryGetValue("IsHandicapDisplay", out dummy))
                isHandicapDisplay = (bool)jObject["IsHandicapDisplay"];

            return new ItAppSelectionBettingSlipVm(odds, handicap, isHandicapDisplay);
        }
    }
}
