using System;
using System.Collections.Generic;

namespace Global.Core.Domains.Update
{
    /// <summary>
    /// The update prompt to show: its text, the page to open, the button labels and whether the
    /// user can go on without updating. Kept in settings with the day it was last shown.
    /// </summary>
    public class UpdateResult
    {
        public bool IsBlocking { get; set; }

        public string Url { get; set; }

        public string Text { get; set; }

        public List<string> Buttons { get; set; }

        public DateTime? LastShow { get; set; }
    }
}
