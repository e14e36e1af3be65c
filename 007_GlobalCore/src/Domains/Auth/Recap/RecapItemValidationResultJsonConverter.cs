/*
 * Creates the validation result type named by the JSON "task" value; the limit and data-validation
 * tasks each get their own class.
 */
using Newtonsoft.Json.Linq;
using Sport.Common.Json;

namespace Global.Core.Domains.Auth.Recap
{
    public class RecapItemValidationResultJsonConverter : JsonCreationConverter<IRecapItemValidationResult>
    {
        protected override IRecapItemValidationResult Create(System.Type objectType, JObject jObject)
        {
            var task = jObject["task"].Value<string>();

            switch (task)
            {
                case "ComLimitRecapTask":
                    return new ComLimitRecapItemValidationResult();
                case "DataValidationRecapTask":
                    return new DataValidationRecapItemValidationResult();
                default:
                    // Any other task gives RecapItemValidationResult<object>, whose
                    // GetErrorMessage always returns null.
                    return new RecapItemValidationResult<object>();
            }
        }
    }
}
