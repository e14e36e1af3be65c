using System.Linq;
using Global.Core.Enums;

namespace Global.Core.Helpers
{
    public static class PasswordHelper
    {
        /// <summary>
        /// Fewer than 8 characters is weak. Otherwise the kinds of characters used (lower case,
        /// upper case, digits, others) decide: one kind is weak, two medium, three or more strong.
        /// </summary>
        public static PasswordStrength PasswordStrengthValidate(string password)
        {
            if (string.IsNullOrEmpty(password) || password.Length < 8)
                return PasswordStrength.Weak;

            var kinds = new[]
            {
                password.Any(char.IsLower),
                password.Any(char.IsUpper),
                password.Any(char.IsDigit),
                password.Any(c => !char.IsLetterOrDigit(c))
            }.Count(k => k);

            return kinds >= 3 ? PasswordStrength.Strong : kinds == 2 ? PasswordStrength.Medium : PasswordStrength.Weak;
        }
    }
}
