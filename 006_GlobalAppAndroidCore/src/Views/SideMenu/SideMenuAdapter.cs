/*
 * MvxAdapter for the side menu that hands template choice, view type and view type count for
 * MenuItemModel items to an ISideMenuItemTemplateProvider resolved from the Mvx container.
 */
using Android.Content;
using Android.Views;
using AppAndroid.Core.Adapters;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.CrossCore;

using Global.Core.ViewModels.SideMenu;
using Global.Core.Domains.SideMenu;

namespace Global.AppAndroid.Core.Views.SideMenu
{
    public class SideMenuAdapter : MvxAdapter
    {
        private readonly ISideMenuItemTemplateProvider _provider;

        public SideMenuAdapter(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
            // The provider is resolved once per adapter, so it must be registered with Mvx before
            // the adapter is constructed.
            _provider = Mvx.Resolve<ISideMenuItemTemplateProvider>();
        }

        protected override View GetBindableView(View convertView, object dataContext, int templateId)
        {
            var menuItem = dataContext as MenuItemModel;
            // Any other data context keeps the template id that was passed in.
            if (menuItem != null)
                templateId = _provider.GetTemplateForItem(menuItem);
            return base.GetBindableView(convertView, dataContext, templateId);
        }

        public override int GetItemViewType(int position)
        {

            var menuItem = GetRawItem(position) as MenuItemModel;
            // Items that are not a MenuItemModel fall back to view type 0, and as Android
            // requires, every returned type must stay below ViewTypeCount.
            if (menuItem != null)
            {
                int type = _provider.GetItemViewType(menuItem);
                return type;
            } else
            return 0;
            
        }

        public override int ViewTypeCount
        {
            get { return _provider.ViewTypeCount; }
        }
    }
}
