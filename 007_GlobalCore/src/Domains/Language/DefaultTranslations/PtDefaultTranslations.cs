/*
 * Supplies the Portuguese versions of the fallback messages that the base translations expose.
 * These cover the network requirement at first launch, generic and fatal errors, retry and close
 * labels, and the API error. The class also chooses the full translation set by universe.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Cirrious.CrossCore;

namespace Global.Core.Domains.Language.DefaultTranslations
{
	public partial class PtDefaultTranslations : DefaultTranslations
	{
		protected override string _networkIsMandatoryForFirstLaunch
		{
			get { return "É necessário haver rede móvel ou Wi-Fi para o primeiro lançamento. Por favor, verifique suas configurações de rede e tente novamente"; }
		}

		protected override string _error
		{
			get { return "Erro"; }
		}

		protected override string _retry
		{
			get { return "Tente novamente"; }
		}

		protected override string _close
		{
			get { return "Fechar"; }
		}

		protected override string _fatalError
		{
			get { return "Um problema fez com que a aplicação deixasse de funcionar correctamente. A aplicação irá fechar e poderá abri-la novamente depois disso."; }
		}

		protected override string _fatalErrorTitle
		{
			// The %ApplicationTitle% token is kept verbatim in the returned text.
			get { return "%ApplicationTitle% deixou de funcionar"; }
		}

		protected override string _apiError
		{
			get { return "Lamentamos informar que encontrámos um problema técnico. Tente, por favor, refrescar a página."; }
		}

		/// <summary>
		/// Only Universes.sport gets the sport set. Every other universe, including any added
		/// later, falls back to the global set.
		/// </summary>
		public override string DefaultFullTranslations(Universes universe)
		{
			switch (universe)
			{
				case Universes.sport:
					return PtTranslationsSport;
				default:
					return PtTranslationsGlobal;
			}
		}

		/// <summary>
		/// Only forwards the configuration service to the base translations.
		/// </summary>
		public PtDefaultTranslations(IConfigurationService configurationService)
			: base(configurationService)
		{
		}
	}
}
