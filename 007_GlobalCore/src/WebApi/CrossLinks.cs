using System.Collections.Generic;

namespace Global.Core.WebApi
{
    /// <summary>
    /// The apps of the other universes that the user can get.
    /// </summary>
    public class CrossLinks
    {
        public List<MobileAppUniverseLink> Links { get; set; }
    }
}
