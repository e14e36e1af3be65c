/*
 * Recap item carrying an activation code, its LimitDate deadline, and the holder's name and postal
 * address fields.
 */
using System;

namespace Global.Core.Domains.Auth.Recap
{
    public class ActivationCodeRecapItem : RecapItem
    {
        public string Code { get; set; }
        public DateTime LimitDate { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Address { get; set; }
        public string Address2 { get; set; }
        public string ZipCode { get; set; }
        public string Town { get; set; }
    }
}
