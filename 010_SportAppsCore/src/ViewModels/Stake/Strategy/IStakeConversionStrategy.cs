/*
 * Converts stake input text into a decimal amount and into display text.
 */
namespace Sport.Apps.Core.ViewModels.Stake.Strategy
{
	public interface IStakeConversionStrategy
	{
		decimal ConvertStake(string text);
		string ConvertStakeDisplay(string text);
	}
}
