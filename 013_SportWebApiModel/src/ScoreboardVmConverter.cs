/*
 * JSON creation converters for scoreboards. One picks a LiteScoreboardVm class from the "type"
 * field, and the other always creates a no-score scoreboard.
 */
using Sport.WebApi.Model.Scoreboards;

namespace Sport.WebApi.Model
{
    using Sport.Common.Json;
    using Newtonsoft.Json.Linq;
    using Sport.Business.Enumerations.Scoreboards;
    using System;

    public class ScoreboardVmConverter : JsonCreationConverter<LiteScoreboardVm>
    {
        protected override LiteScoreboardVm Create(Type objectType, JObject jObject)
        {
            // Only checks that "type" is present. When it is missing, a base LiteScoreboardVm is
            // used.
            if (!FieldExistsAndEquals("type", jObject))
            {
                return new LiteScoreboardVm();
            }

            var scoreboardType = jObject["type"].ToObject<LiteScoreboardType>();
            // The factory maps the parsed LiteScoreboardType to its concrete scoreboard instance.
            return LiteScoreboardFactory.GetLiteScoreboardInstance(scoreboardType);
        }

        private bool FieldExistsAndEquals(string fieldName, JObject jObject)
        {
            return jObject[fieldName] != null;
        }
    }

    public class ScoreboardVmVoidConverter : JsonCreationConverter<ScoreboardVm>
    {
        /// <summary>
        /// Ignores the JSON content and always creates a ScoreboardNoScoreVm.
        /// </summary>
        protected override ScoreboardVm Create(Type objectType, JObject jObject) { return new ScoreboardNoScoreVm(); }
    }
}
