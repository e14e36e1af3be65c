namespace Sport.Apps.Core.Services
{

/// <summary>
/// Provide CurrentBettingSlipOfferService instance at application level
/// </summary>
public static class CurrentBettingSlipOfferServiceContainer
{
	/// <summary>
	/// Provides access to CurrentBettingSlipOfferService instance at application level
	/// </summary>
	public static ICurrentBettingSlipOfferService CurrentBettingSlipOfferService { get; set; }
}
}
