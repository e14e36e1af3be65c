/*
 * Read-only cash out dialog content: a title and two text blocks.
 */
namespace Sport.Apps.Core.ViewModels.CashOut
{
	public interface ICashoutDialogModel
	{
		string Title { get; }
		string Text { get; }
		string Text2 { get; }
	}
}
