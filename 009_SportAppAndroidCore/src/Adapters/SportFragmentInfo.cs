using Apps.Core.Infrastructure;
using System.Runtime.Serialization;

namespace Sport.AppAndroid.Core.Adapters
{
    /// <summary>
    /// Serializable description of a tab fragment. ViewModel and AutomationTestTag are not data
    /// members, so they are not serialized.
    /// </summary>
    [DataContract]
    public class SportFragmentInfo : IAutomationTestTagging
    {
        [DataMember]
        public Sport.Apps.Core.Vm.AppSportTranslationVm Title { get; set; }
        [DataMember]
        public string FragmentType { get; set; }
        [DataMember]
        public string ViewModelType { get; set; }
        /// <summary>
        /// the ViewModel that own this fragment
        /// </summary>
        public global::Apps.Core.Infrastructure.Mvvm.ViewModelBase ViewModel { get; set; }
        [DataMember]
        public int NavigationId { get; set; }
        [DataMember]
        public bool LoadNavigationIdsRequired { get; set; }

        // these are used to display data about a Fragment on the tabs on the TopBar
        [DataMember]
        public int BadgeCount { get; set; }
        /// <summary>
        /// Derived from BadgeCount. A zero or negative count hides the badge.
        /// </summary>
        public bool IsBadgeVisible { get { return BadgeCount > 0; } }

        ///
        ///Automation Test
        ///
        public string AutomationTestTag { get; set; }
    }
}
