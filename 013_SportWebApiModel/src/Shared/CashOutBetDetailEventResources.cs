/*
 * Event data attached to a bet detail, from which a display name and three link forms are derived.
 */
using System.Linq;

namespace Sport.WebApi.Model.Shared
{
    /// <summary>
    /// Represents the event resources attached to a bet detail
    /// </summary>
    public class CashOutBetDetailEventResources
    {
        public int Id { get; set; }
        public bool IsLive { get; set; }
        public string[] Names { get; set; }
        public string Description { get; set; }

        public string Name
        {
            // Gives the first non-null name, or empty when Names is null, empty or all null; for
            // example, {null, "A"} gives "A".
            get { return Names != null ? Names.FirstOrDefault(name => name != null) ?? string.Empty : string.Empty; }
        }

        /// <summary>
        /// Gets the link.
        /// </summary>
        public string Link
        {
            get { return string.Format("~/{0}", LinkShort); }
        }

        public string LinkDirect
        {
            // With Id 42, this gives live/42 when IsLive and event/42 otherwise; Link instead puts
            // ~/ before LinkShort, so a null LinkShort gives "~/".
            get { return string.Format(IsLive ? "live/{0}" : "event/{0}", Id); }
        }

        public string LinkShort { get; set; }
    }
}
