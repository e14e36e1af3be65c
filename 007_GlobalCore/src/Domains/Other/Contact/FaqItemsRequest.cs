/*
 * Request body naming the subject and sub-subject whose FAQ items are posted.
 */
namespace Global.Core.Domains.Other.Contact {
    public class FaqItemsRequest {
        public int SubjectId { get; set; }
        public int SubSubjectId { get; set; }
    }
}
