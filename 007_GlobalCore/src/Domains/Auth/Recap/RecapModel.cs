/*
 * Holds whether to show the recap, plus its polymorphic items.
 */
using System.Collections.Generic;

namespace Global.Core.Domains.Auth.Recap
{
    public class RecapModel
    {
        public bool Display { get; set; }

        public List<RecapItem> RecapItems { get; set; }
    }
}
