/*
 * Holds a live event's id and name, with its two contestant names.
 */
namespace Sport.WebApi.Model
{
    public class LiveExtraDataVm
    {
        public int LiveId { get; set; }
        public string Name { get; set; }

        public string Contestant1 { get; set; }
        public string Contestant2 { get; set; }
    }
}
