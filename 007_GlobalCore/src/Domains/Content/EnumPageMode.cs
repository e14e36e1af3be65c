/*
 * Content page modes are numbered from 1, so a default zero value names no mode.
 */
namespace Global.Core.Domains.Content
{
    public enum EnumPageMode
    {
        Rules = 1,
        Statics = 2,
        Menu = 3,
        Challenge = 4,
        StaticsWithCustomMenu = 5,
        MasterChallenge = 6,
        VipClub = 7
    }
}
