/*
 * A help subcategory; SubjectId links it to its parent category, and Pos may be absent.
 */
namespace Global.Core.Domains.Other.Contact {
    public class HelpSubcategoryModel {
        public int Id { get; set; }
        public int SubjectId { get; set; }
        public string CategoryLabel { get; set; }
        public string SubCategoryLabel { get; set; }
        public int? Pos { get; set; }
        public int Pos1 { get; set; }
        public byte Statut { get; set; }
    }
}
