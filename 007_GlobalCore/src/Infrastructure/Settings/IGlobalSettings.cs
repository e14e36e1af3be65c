/*
 * Settings contracts. IGlobalSettings holds the idle-logout start time, the serialized user
 * context string, per-universe translation check times, crash flags and the logged-at-least-once
 * flag. ITranslationSettings extends it with a setter for the check times and the last language
 * code.
 */
using System;
using Cirrious.MvvmCross.Localization;
using Global.Core.Domains.Translations;
using Global.Core.Domains.Language;
using Global.Core.ViewModels;

namespace Global.Core.Infrastructure.Settings
{
    public interface IGlobalSettings
    {
        DateTime AutoLogoutIdleStartTime { get; set; }

        string SerializedUserContext { get; set; }

        DateTime GetTranslationsLastCheck(string universe);

        void PutAppCrashedWhilmeLoggedInFlag();

        void RemoveAppCrashedWhilmeLoggedInFlag();

        bool HasAppCrashedWhileUserLoggedIn();

        void IncreaseCrashedFlag();

		void RemoveCrashedFlag();

        /// <summary>
        /// AppCrashedFlag is an int with a public setter, beside the IncreaseCrashedFlag and
        /// RemoveCrashedFlag methods.
        /// </summary>
        int AppCrashedFlag { get; set; }

		bool LoggedAtLeastOneTime { get; set; }
    }

	public interface ITranslationSettings : IGlobalSettings
	{
		void SetTranslationsLastCheck(string universe);

		string LastLanguageCode { get; set; }
	}

}
