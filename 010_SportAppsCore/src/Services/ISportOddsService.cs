namespace Sport.Apps.Core.Services
{
	/// <summary>
	/// Formats odds for display.
	/// </summary>
	public interface ISportOddsService
	{
		/// <summary>
		/// Gets the odds formated according to the user settings
		/// </summary>
		/// <param name="roundOdds">If set to <c>true</c> odds are rounded.</param>
		string FormatOdds(decimal odds, bool roundOdds);
	}
}
