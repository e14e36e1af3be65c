/*
 * A pending message with its identifier, event date and detail lines, plus the detail type itself;
 * Details starts as an empty list.
 */
using System;
using System.Collections.Generic;

namespace Global.Core.Domains.Auth.Recap
{
    public class PendingMessageModel
    {
        public long Identifier { get; set; }

        public DateTime EventDate { get; set; }

        public List<PendingMessageDetail> Details { get; set; }

        public PendingMessageModel()
        {
            Details = new List<PendingMessageDetail>();
        }
    }

    public class PendingMessageDetail
    {
        /// <summary>
        /// Nullable, so a detail line can carry no amount.
        /// </summary>
        public decimal? Amount { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Description { get; set; }
        public string ShortDescription { get; set; }
    }
}
