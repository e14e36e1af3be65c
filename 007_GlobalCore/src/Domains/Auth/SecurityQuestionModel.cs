/*
 * Carries a security question or an Error; HasError is true only for non-empty Error text.
 */
namespace Global.Core.Domains.Auth
{
    public class SecurityQuestionModel
    {
        public string SecurityQuestion { get; set; }
        public string Error { get; set; }

        public bool HasError()
        {
            return !string.IsNullOrEmpty(Error);
        }
    }
}
