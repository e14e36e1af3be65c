/*
 * Row kinds for flattened confirmation and second chance stake lists, with None first.
 */
namespace Sport.Apps.Core.Enumerations
{
	public enum FlatStakeLine
	{
		None,
		ConfirmationHeader,
		ConfirmationHeaderDetails,
		ConfirmationStakeHeader,
		ConfirmationSelectionLine,
		ConfirmationStakeFooter,
		ConfirmationFooter,
		SecondChanceHeader,
		SecondChanceSelectionLine
	}
}
