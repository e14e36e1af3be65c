using Sport.WebApi.Model.Shared;

namespace Sport.Common.Extensions
{
    public static class SelectionHelper
    {
        /// <summary>
        /// The selection name followed by its handicap or line, e.g. "Lyon +1" or "Over 2.5"; a
        /// null handicap leaves the name as it is.
        /// </summary>
        public static string ComputeSelectionName(string name, decimal? handicap, bool isHandicapDisplay)
        {
            return handicap.HasValue
                ? SelectionResourcesHelper.AppendVaryingValue(name, handicap.Value, isHandicapDisplay)
                : name;
        }
    }
}
