/*
 * Recap item holding pending messages; the list starts empty rather than null.
 */
using System.Collections.Generic;

namespace Global.Core.Domains.Auth.Recap
{
    public class ArjelMessageRecapItem : RecapItem
    {
        public List<PendingMessageModel> Messages { get; set; }

        public ArjelMessageRecapItem()
        {
            Messages = new List<PendingMessageModel>();
        }
    }
}
