/*
 * Child entry of the more-products group: it wraps one app link and shows that link's label.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;


namespace Global.Core.Domains.SideMenu
{
	public class MoreProductItem : MenuItemModel
	{
		public MoreProductItem(MobileAppUniverseLink link)
		{
			Label = link.Label;
			Link = link;
		}

		public MobileAppUniverseLink Link { get; private set; }
	}
}
