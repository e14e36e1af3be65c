/*
 * Login, password and optional birth date sent with a recap validation.
 */
using System;

namespace Global.Core.Domains.Auth.Recap
{
    public class CredentialsModel
    {
        public string Login { get; set; }
        public string Password { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
