/*
 * Plain data for the contact page: flags for whether email, chat and phone contact are active,
 * plus KPI publications, each with visibility, a value and a category id.
 */
using System.Collections.Generic;

namespace Global.Core.Domains.Other.Contact
{
    public class KpiPublication
    {
        public bool IsVisible { get; set; }
        public string PublicationValue { get; set; }
        public int KpiCategoryId { get; set; }
    }

    public class ContactusManagement
    {
        public bool IsEmailActive { get; set; }
        public bool IsChatActive { get; set; }
        public bool IsPhoneActive { get; set; }
        public List<KpiPublication> KpiPublications { get; set; }
    }
}
