/*
 * Supplies Swedish versions of the seven fallback messages. It does not override
 * DefaultFullTranslations, so the base choice of full translation set applies.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Cirrious.CrossCore;

namespace Global.Core.Domains.Language.DefaultTranslations
{
	public class SvDefaultTranslations : DefaultTranslations
	{
		protected override string _networkIsMandatoryForFirstLaunch
		{
			get { return "Den här appen behöver mobilt nätverk eller WIFI för att fungera. Se över din nätverksinställningar och försök igen."; }
		}

		protected override string _error
		{
			get { return "Inget nätverk tillgängligt"; }
		}

		protected override string _retry
		{
			get { return "Försök igen"; }
		}

		protected override string _close
		{
			get { return "Stäng"; }
		}

		protected override string _fatalError
		{
			get { return "Ett problem gjorde att appen slutade fungera som den ska. Appen kommer att stängas ner och du kan öppna den igen efter det."; }
		}

		protected override string _fatalErrorTitle
		{
			// The %ApplicationTitle% token is kept verbatim in the returned text.
			get { return "%ApplicationTitle% har slutat fungera"; }
		}

		protected override string _apiError
		{
			get { return "Tyvärr har vi stött på ett tekniskt problem. Försök att uppdatera sidan."; }
		}

		/// <summary>
		/// Only forwards the configuration service to the base translations.
		/// </summary>
		public SvDefaultTranslations(IConfigurationService configurationService)
			: base(configurationService)
		{
		}
	}
}
