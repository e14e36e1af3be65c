/*
 * Groups other mobile apps under one side menu entry. The constructor turns each link into a child
 * item and keeps only those with a logo URL. Setting SelectedCommand on the group copies the
 * command to every child.
 */
using System.Collections.Generic;
using System.Linq;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;


namespace Global.Core.Domains.SideMenu
{
    public class MoreProductMenuItemModel : MenuItemModel
    {
        private List<MoreProductItem> _collection;

        public MoreProductMenuItemModel(IEnumerable<MobileAppUniverseLink> mobileAppUniverseLinks)
        {
            SetMoreProductItems(mobileAppUniverseLinks);
        }

        private void SetMoreProductItems(IEnumerable<MobileAppUniverseLink> mobileAppUniverseLinks)
        {
            // SelectedCommand is still null during construction, so the children start without a
            // command.
            var list = mobileAppUniverseLinks.Select(element => new MoreProductItem(element) { SelectedCommand = this.SelectedCommand } );
            var availables = list.Where(i => !string.IsNullOrEmpty(i.Link.LogoUrl));
            Items = availables.ToList();
        }

        public List<MoreProductItem> Items
        {
            get { return _collection; }
            private set { SetProperty(ref _collection, value, "Items"); }
        }

        public override Command SelectedCommand
        {
            get
            {
                return base.SelectedCommand;
            }
            set
            {
                base.SelectedCommand = value;
                // This overwrites every child's command with the group's. The provider instead
                // assigns child commands one at a time.
                foreach (var item in _collection)
                {
                    item.SelectedCommand = SelectedCommand;
                }
            }
        }
    }
}
