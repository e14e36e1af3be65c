/*
 * Gives a selection's betting state as valid, suspended or closed, None being zero.
 */
namespace Sport.WebApi.Model
{
    public enum EnumSelectionStatus
    {
        None = 0,
        Valid = 1,
        Suspended = 2,
        Closed = 3
    }
}
