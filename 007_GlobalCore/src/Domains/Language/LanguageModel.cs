/*
 * Describes a language choice as a site code, language code and culture name, built from raw
 * values, another model, a token response or a user model. Equality and hashing compare only the
 * site and language codes, ignoring case, so Label and Culture never affect whether two models
 * match. CreateCultureInfo turns the model into a .NET culture and falls back to the default
 * culture when the language is the default code or the culture name can't be used.
 */
using System;
using System.Globalization;
using Apps.Core.WebApi;

namespace Global.Core.Domains.Language {
    public class LanguageModel {
        /// <summary>
        /// Culture stays null here; CreateCultureInfo still returns en-GB because the language code
        /// equals the default and the culture name is never read.
        /// </summary>
        public LanguageModel() {
            SiteCode = DefaultLanguageModel.SiteCodeDefaultValue;
            LanguageCode = DefaultLanguageModel.LanguageCodeDefaultValue;
        }

        public LanguageModel(string siteCode, string languageCode, string culture) {
            SiteCode = siteCode;
            LanguageCode = languageCode;
            Culture = culture;
        }

        public LanguageModel(LanguageModel languageModel) : this(languageModel.SiteCode,
                languageModel.LanguageCode, languageModel.Culture) {
        }

        public LanguageModel(TokenResponse tokenResponse) : this(tokenResponse.SiteCode,
                tokenResponse.LanguageCode, tokenResponse.Culture) {
        }
        public LanguageModel(Auth.BaseUserModel userModel) : this(userModel.SiteCode,
                userModel.LanguageCode, userModel.Culture) {
        }

        public string SiteCode { get; set; }
        public string LanguageCode { get; set; }
        public string Label { get; set; }
        public string Culture { get; set; }

        /// <summary>
        /// True only for a null language code; a model holding "en" reports false.
        /// </summary>
        public bool IsDefault => LanguageCode == null;

        public CultureInfo CreateCultureInfo() {
            // The comparison ignores case, so "EN" also maps to en-GB without reading Culture.
            if (LanguageCode.ToLowerInvariant() == DefaultLanguageModel.LanguageCodeDefaultValue)
                return new CultureInfo(DefaultLanguageModel.CultureInfoDefaultValue);
            // Any failure building the culture, such as a null or unknown name, falls back to
            // en-GB.
            try {
                return new CultureInfo(Culture);
            }
            catch (Exception) {
                return new CultureInfo(DefaultLanguageModel.CultureInfoDefaultValue);
            }
        }

        public bool Equals(LanguageModel other) {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return string.Equals(SiteCode, other.SiteCode, StringComparison.OrdinalIgnoreCase)
                   && string.Equals(LanguageCode, other.LanguageCode, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((LanguageModel) obj);
        }

        public override int GetHashCode() {
            unchecked {
                // Uses the same case-insensitive comparer as Equals so equal models hash alike; a
                // null code contributes zero.
                return ((SiteCode != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(SiteCode) : 0)*397)
                       ^ (LanguageCode != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(LanguageCode) : 0);
            }
        }
    }
}
