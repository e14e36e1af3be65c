/*
 * A help category from the server; ContactService fills Subcategories locally by matching
 * SubjectId.
 */
using System.Collections.Generic;

namespace Global.Core.Domains.Other.Contact {
    public class HelpCategoryModel {
        public int SubjectId { get; set; }
        public string CategoryLabel { get; set; }
        public int Position { get; set; }
        public ICollection<HelpSubcategoryModel> Subcategories { get; set; }
    }
}
