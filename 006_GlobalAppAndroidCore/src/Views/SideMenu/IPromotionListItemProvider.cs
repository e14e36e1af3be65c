/*
 * Supplies the visibility of a promotion list item's title.
 */
using Android.Views;

namespace Global.AppAndroid.Core.Views.SideMenu
{
    public interface IPromotionListItemProvider
    {
        ViewStates GetTitleVisibility();
    }
}
