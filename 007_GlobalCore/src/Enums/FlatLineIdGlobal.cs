/*
 * Flat line identifiers; None is 0 and BonusHistory jumps to 1000.
 */
namespace Global.Core.Enums
{
    public enum FlatLineIdGlobal
    {
        None = 0,
        BonusHistory = 1000
    }
}
