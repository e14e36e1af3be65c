/*
 * Public fields holding a time zone's id, numeric offset and IANA name.
 */
namespace Sport.WebApi.Model.Shared
{
    public class TimeZoneVm
    {
        public int Id;
        public double Offset;
        public string IanaName;
    }
}
