/*
 * Side menu item kinds; Pendingbets is 0, so a default value reads as Pendingbets. The numbers do
 * not match those of the same-named MenuItemIcon members.
 */
using System;

namespace Global.Core.Domains.SideMenu
{
	public enum MenuItemType
	{
		Pendingbets = 0,
		Endedbets = 1,
		Languages = 2,
		Promotions = 3,
		Others = 4,
        Favourites = 5,
        FavouriteItem = 6,
        Mailbox = 7,
        MoreProduct = 8,
	    Version = 9,
		TopCompetitions = 10,
		TopCompetitionItem = 11,
		Cashout = 12
    }
}
