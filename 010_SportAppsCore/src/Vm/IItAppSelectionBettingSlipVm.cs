/*
 * Extends the selection view model with IsLegame, PalId and AvvId.
 */
namespace Sport.Apps.Core.Vm
{
	public interface IItAppSelectionBettingSlipVm : IAppSelectionBettingSlipVm
	{
		bool IsLegame {get; set; }
		long PalId {get; set; }
		long AvvId {get; set; }		
	}
}
