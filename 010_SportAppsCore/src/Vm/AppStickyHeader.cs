/*
 * Header for a sticky group. Its text comes from HeaderName or from either translation-key setter,
 * and it can show additional info. Its header type also serves as the automation test tag.
 */
using Apps.Core.Infrastructure;
using Sport.Apps.Core.Enumerations;
using Sport.Business.Enumerations.Translations;
using Sport.Apps.Core.Helpers;

namespace Sport.Apps.Core.Vm
{
    public class AppStickyHeader : IAutomationTestTagging
    {
        private SportMobileTranslationKeys _headerMobileTranslationKey;
        public SportMobileTranslationKeys HeaderMobileTranslationKey
        {
            // Write-only. Setting a key translates it at once into HeaderName, so whichever key or
            // name is set last wins.
            set
            {
                _headerMobileTranslationKey = value;
                HeaderName = _headerMobileTranslationKey.Translate();
            }
        }

        private SportTranslationKeys _headerTranslationKey;
        public SportTranslationKeys HeaderTranslationKey
        {
            set
            {
                _headerTranslationKey = value;
                HeaderName = _headerTranslationKey.Translate();
            }
        }

        public string HeaderName { get; set; }

        public bool ShowHeaderAdditionalInfo
        {
            get { return _showHeaderAdditionalInfo; }
        }

        private bool _showHeaderAdditionalInfo;
        private string _headerAdditionalInfo;

        public string HeaderAdditionalInfo
        {
            get { return _headerAdditionalInfo; }
            // Any assignment, even null, turns ShowHeaderAdditionalInfo on, and nothing turns it
            // back off.
            set
            {
                _headerAdditionalInfo = value;
                _showHeaderAdditionalInfo = true;
            }
        }

        private FlatHeaderIdSport _headerIdSportType = FlatHeaderIdSport.Normal;

        public FlatHeaderIdSport HeaderIdSportType
        {
            get { return _headerIdSportType; }
            set { _headerIdSportType = value; }
        }

        public int SectionPosition { get; set; }

        /// <summary>
        /// The tag always mirrors HeaderIdSportType, and assignments to it are ignored.
        /// </summary>
        public string AutomationTestTag
        {
            get { return HeaderIdSportType.ToString(); }
            set { }
        }
    }
}
