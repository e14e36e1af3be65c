/*
 * Plain data holder for a user record that comes with the login response and is returned by
 * PtAuthService.GetMigratedUser; each property is settable and unchecked.
 */
using System;

namespace Global.Core.Domains.Auth.Pt
{
    public class PtMigratedUser
    {
        public string Id { get; set; }
        public string Gender { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address { get; set; }
        public string Address2 { get; set; }
        public string ZipCode { get; set; }
        public string Town { get; set; }
        public string CountryCode { get; set; }
        public string CurrencyCode { get; set; }
        /// <summary>
        /// BirthDate is the only non-string field, and it is nullable; even Id is a string.
        /// </summary>
        public DateTime? BirthDate { get; set; }
        public string MobileNumber { get; set; }
        public string Login { get; set; }
        public string Email { get; set; }
    }
}
