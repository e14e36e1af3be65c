/*
 * Describes a market type category: code, name, display position and count of market types.
 */
namespace Sport.WebApi.Model
{
    public class MarketTypeCategoryVm
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public int Position { get; set; }
        public int MarketTypesCount { get; set; }
    }
}
