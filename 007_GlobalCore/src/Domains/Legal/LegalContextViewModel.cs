/*
 * Holds the legal settings for the current context: which regulatory screens to show, the
 * regulator, the age limits and the reality-check settings.
 */
namespace Global.Core.Domains.Legal
{
	public class LegalContextViewModel
	{
		/// <summary>
		/// A regulator is required at construction; the flags and ages keep their defaults of false
		/// and 0 until they are set.
		/// </summary>
		public LegalContextViewModel(RegulatorId regulatorId)
		{
			RegulatorId = regulatorId;
		}

		public bool ShouldDisplayRegulationPage { get; set; }

		public bool ShouldDisplayAddressLookUp { get; set; }

		public bool ShouldDisplayTimer { get; set; }

		public bool ShouldDisplayAgeBanner { get; set; }

		public RegulatorId RegulatorId { get; set; }

		public int AgeOfMajority { get; set; }

		public int AgeOfMajorityForCasino { get; set; }

		public UserRealityCheckLegalSetting UserRealityCheckLegalSetting { get; set; }
	}
}
