/*
 * Italian user model as received from the server, with optional AAMS identity and the last login
 * date both as a DateTime and as text.
 */
using System;
using Global.Core.Domains.Auth.Base;

namespace Global.Core.Domains.Auth.It
{
    public class ItUserModel : BaseUserModel
    {
        public AamsInfo Aams { get; set; }

        public DateTime? LastLoginDateIso { get; set; }

        /// <summary>
        /// Text form, copied into the context's LastLoginDateString.
        /// </summary>
        public string LastLoginDate { get; set; }

        public class AamsInfo
        {
            public string FullName { get; set; }

            public string GamingAccount { get; set; }

            public string FiscalCode { get; set; }
        }
    }
}
