/*
 * Provides the El wording for the base messages as constant overrides. The public getters in
 * DefaultTranslations turn them into display text.
 */
using Apps.Core.Infrastructure.Configuration;

namespace Global.Core.Domains.Language.DefaultTranslations
{
	public class ElDefaultTranslations : DefaultTranslations
	{
		protected override string _networkIsMandatoryForFirstLaunch
		{
			get { return "Η εφαρμογή απαιτεί δίκτυο κινητού ή WIFI για να λειτουργήσει. Ελέγξτε τις ρυθμίσεις δικτύου και δοκιμάστε ξανά."; }
		}

		protected override string _error
		{
			get { return "Μη διαθέσιμο δίκτυο"; }
		}

		protected override string _retry
		{
			get { return "Δοκιμάστε ξανά"; }
		}

		protected override string _close
		{
			get { return "Κλείσιμο"; }
		}

		protected override string _fatalError
		{
			get { return "Ένα πρόβλημα προκάλεσε τη διακοπή λετιτουργίας της εφαρμογής. Η εφαρμογή θα κλείσει και θα είστε σε θέση να τη λειτουργήσετε αμέσως μετά."; }
		}

		protected override string _fatalErrorTitle
		{
			// The token sits mid-sentence, so replacement keeps the words around it. With a title
			// of Scores the result begins "Το Scores Στοίχημα".
			get { return "Το %ApplicationTitle% Στοίχημα έχει διακόψει τη λειτουργία του"; }
		}

		protected override string _apiError
		{
			get { return "Αυτή τη στιγμή αντιμετωπίζουμε ένα τεχνικό πρόβλημα. Παρακαλώ ανανεώστε την σελίδα."; }
		}

		/// <summary>
		/// Passes the configuration service to the base for title substitution.
		/// </summary>
		public ElDefaultTranslations(IConfigurationService configurationService) : base(configurationService) { }
	}
}
