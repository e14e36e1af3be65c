/*
 * Stands for the fixed "all sports" first entry of a sports list. It takes the id -1, marks itself
 * first at index 0, and supplies a translated name and a fixed resource image.
 */
using Sport.Apps.Core.Helpers;
using Sport.Business.Enumerations.Translations;

namespace Sport.Apps.Core.Vm
{
    public class AllSportItemVm : AppSportVm
    {
        public AllSportItemVm()
        {
            Id = DefaultId;
            IsFirstItem = true;
            IndexInList = 0;
        }

        public override string Name
        {
            get { return (SportMobileTranslationKeys.AllSports).Translate(); }
        }

        public override string ImageUrl
        {
            get { return @"res:sport_sport_list_icon1"; }
        }

        public static int DefaultId
        {
            get { return -1; }
        }
    }
}
