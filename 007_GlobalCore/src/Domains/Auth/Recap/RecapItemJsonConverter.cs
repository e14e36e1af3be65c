/*
 * Creates the RecapItem subclass named by the JSON object's type string; any type it does not
 * recognise becomes a plain RecapItem instead of failing.
 */
using Newtonsoft.Json.Linq;
using Sport.Common.Json;

namespace Global.Core.Domains.Auth.Recap
{
    public class RecapItemJsonConverter : JsonCreationConverter<RecapItem>
    {
        protected override RecapItem Create(System.Type objectType, JObject jObject)
        {
            // Looks up the lower-case key "itemType" and matches its value exactly and
            // case-sensitively.
            var itemType = jObject["itemType"].Value<string>();
            switch (itemType)
            {
                case "TandCRecapItem":
                    return new TandCRecapItem();
                case "ComLimitRecapItem":
                    return new ComLimitRecapItem();
                case "ArjelMessageRecapItem":
                    return new ArjelMessageRecapItem();
                case "PatronymicNameRecapItem":
                    return new PatronymicNameRecapItem();
                case "DataValidationRecapItem":
                    return new DataValidationRecapItem();
                // The JSON name "ActivationRecapItem" is not the same as the class name
                // ActivationCodeRecapItem.
                case "ActivationRecapItem":
                    return new ActivationCodeRecapItem();
                case "ContractAcceptanceRecapItem":
                    return new ContractAcceptanceRecapItem();
                default:
                    return new RecapItem();
            }
        }
    }
}
