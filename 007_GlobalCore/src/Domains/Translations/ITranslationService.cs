/*
 * A translation lookup service that is initialized with bootstrappers and loads all translations
 * asynchronously, with an optional forced refresh. It returns text by namespace and key, where the
 * key is a string or any enum value. It also returns a whole dictionary per universe and reports
 * whether local translations exist.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure.Translations;
using Global.Core.Enums;
using Global.Core.ViewModels;

namespace Global.Core.Domains.Translations
{
	public interface ITranslationService
	{
		void Initialize(List<ITranslationBootstrapper> listTranslation);

		Task<bool> GetAllTranslationsAsync(CancellationToken cancellationToken, bool forceRefresh = false);

		string Get(string namespaceKey, string translationKey);

		string Get(string namespaceKey, Enum translationKey);

        TranslationsDictionary GetDictionary(Apps.Core.Infrastructure.Universes universe);

        bool HasLocalTranslations();
	}
}
