/*
 * A plain header pairing a display name with a home box type.
 */
namespace Sport.Apps.Core.Vm.Home
{
    public class AppHomeBoxHeader
    {
        public string Name { get; set; }
        public AppHomeBoxType AppHomeBoxType { get; set; }
    }
}
