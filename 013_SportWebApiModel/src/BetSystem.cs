/*
 * Plain data holder pairing a bet system's display name with a reference string.
 */
namespace Sport.WebApi.Model
{
    public class BetSystem
    {
        public string Name { get; set; }
        public string Reference { get; set; }
    }
}
