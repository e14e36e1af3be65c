/*
 * Recap item holding first, usual and patronymic names as plain strings.
 */
namespace Global.Core.Domains.Auth.Recap
{
    public class PatronymicNameRecapItem : RecapItem
    {
        public string FirstName { get; set; }
        public string UsualName { get; set; }
        public string PatronymicName { get; set; }
    }
}
