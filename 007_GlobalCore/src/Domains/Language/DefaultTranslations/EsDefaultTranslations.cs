/*
 * Gives the Es wording for the base messages through constant overrides. DefaultTranslations
 * exposes them publicly after placeholder replacement.
 */
using Apps.Core.Infrastructure.Configuration;

namespace Global.Core.Domains.Language.DefaultTranslations
{
	public class EsDefaultTranslations : DefaultTranslations
	{
		protected override string _networkIsMandatoryForFirstLaunch
		{
			get { return "Estas aplicaciones necesitan red móvil o WIFI para funcionar. Por favor compruebe su configuración de red y vuelva a intentarlo"; }
		}

		protected override string _error
		{
			get { return "No hay red disponible"; }
		}

		protected override string _retry
		{
			get { return "Volver a intentar"; }
		}

		protected override string _close
		{
			get { return "Cerrar"; }
		}

		protected override string _fatalError
		{
			get { return "Un problema ha causado que la aplicación deje de funcionar correctamente. La aplicación se cerrará y podrá abrirla de nuevo."; }
		}

		protected override string _fatalErrorTitle
		{
			// Only this message holds %ApplicationTitle%, so a title of Scores yields "Scores ha
			// dejado de funcionar". The others pass through replacement unchanged.
			get { return "%ApplicationTitle% ha dejado de funcionar"; }
		}

		protected override string _apiError
		{
			get { return "Lo sentimos, pero ha habido un error. Por favor, intente volver a cargar la página."; }
		}

		/// <summary>
		/// Forwards the configuration service to the base, which reads the application title from
		/// it each time a message is requested.
		/// </summary>
		public EsDefaultTranslations(IConfigurationService configurationService) : base(configurationService) { }
	}
}
