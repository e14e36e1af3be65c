using System;

namespace Global.Core.Domains.SideMenu
{
	/// <summary>
	/// None is 0, so an unset icon reads as None; the competition icons Euro and Cricket come last.
	/// </summary>
	public enum MenuItemIcon
	{
		None = 0,
        Alerts = 1,
        Basket = 2,
        Cup = 3,
        Endedbets = 4,
        Favourites = 5,
        Foot = 6,
        Hand = 7,
        Hockey = 8,
        Languages = 9,
        Mailbox = 10,
        Others = 11,
        Pendingbets = 12,
        Promotions = 13,
        Rugby = 14,
        Tennis = 15,
        Version = 16,
        Sports = 17,
        Casino = 18,
        MoreProduct = 19,
		Cashout = 20,
		Euro = 21,
		Cricket = 22
	}
}
