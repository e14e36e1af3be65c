/*
 * Italian AAMS identity held by the user context: full name, gaming account and fiscal code.
 */
namespace Global.Core.Domains.Auth.It
{
    public class ItContextAamsInfo
    {
        public string FullName { get; set; }

        public string GamingAccount { get; set; }

        public string FiscalCode { get; set; }
    }
}
