/*
 * Language selection fragment for LanguagesViewModel that only hands the side-menu languages
 * layout and its footer container id to GlobalNavigationFragment.
 */
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core.Views.SideMenu
{
    [MvxOwnedViewModelFragment]
    public class LanguagesView : GlobalNavigationFragment<LanguagesViewModel>
    {
        public LanguagesView() : base(Resource.Layout.global_sidemenu_languages_layout, Resource.Id.global_sidemenu_language_container_footer)
        {
        }
    }
}
