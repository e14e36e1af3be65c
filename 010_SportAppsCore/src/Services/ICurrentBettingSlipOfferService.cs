/*
 * Looks up the betting slip selection view model for a given selection id.
 */
using Sport.Apps.Core.Vm;

namespace Sport.Apps.Core.Services
{
	public interface ICurrentBettingSlipOfferService
	{
		IAppSelectionBettingSlipVm GetSelectionBettingSlipVm(int selectionId);
	}
}
