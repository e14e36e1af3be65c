/*
 * Plain data for a contact question: subject ids, email, phone number and question text.
 */
namespace Global.Core.Domains.Other.Contact
{
    public class ContactRequest
    {
        public int SubjectId { get; set; }
        public int SubSubjectId { get; set; }
        public string Email { get; set; }
        public string Question { get; set; }
        public string PhoneNumber { get; set; }
    }
}
