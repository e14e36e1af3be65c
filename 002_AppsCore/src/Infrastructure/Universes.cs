/*
 * Two universes, global (0, the default) and sport; the @ prefix lets the identifier be spelled
 * global.
 */
namespace Apps.Core.Infrastructure
{
    public enum Universes
    {
        @global = 0,

        sport = 1,
    }
}
