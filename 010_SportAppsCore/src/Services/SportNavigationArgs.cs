/*
 * Plain data holder pairing a navigation id with a view-model type name and optional extra info;
 * the parameterless constructor and public setters allow object-initializer construction.
 */
namespace Sport.Apps.Core.Services
{
    public class SportNavigationArgs
    {
        public SportNavigationArgs()
        {
        }

        public SportNavigationArgs(int navigationId, string viewModelType, string navigationInfo = null)
        {
            NavigationId = navigationId;
            ViewModelType = viewModelType;
            NavigationInfo = navigationInfo;
        }

        public int NavigationId { get; set; }
        public string ViewModelType { get; set; }
        public string NavigationInfo { get; set; }
    }
}
