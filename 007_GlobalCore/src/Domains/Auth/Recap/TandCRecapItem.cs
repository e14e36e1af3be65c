/*
 * Recap item whose only extra field is a Label string.
 */
namespace Global.Core.Domains.Auth.Recap
{
    public class TandCRecapItem : RecapItem
    {
        public string Label { get; set; }
    }
}
