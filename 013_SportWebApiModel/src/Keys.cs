/*
 * Holds three independent string keys, carried by each SelectionVm.
 */
namespace Sport.WebApi.Model
{
    public class Keys
    {
        public string Key1 { get; set; }
        public string Key2 { get; set; }
        public string Key3 { get; set; }
    }
}
