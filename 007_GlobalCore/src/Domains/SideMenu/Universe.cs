/*
 * Product universes with lowercase names, numbered 0 to 13; common is 0, the default.
 */
namespace Global.Core.Domains.SideMenu
{
    public enum Universe
    {
		common = 0,
		sport = 1,
		casino = 2,
		games = 3,
		poker = 4,
		peer2p = 5,
		turf = 6,
		livecasino = 7,
		vip = 8,
		scratchgames = 9,
		livesport = 10,
		mobile = 11,
		bingo = 12,
		virtualbets = 13
    }
}
