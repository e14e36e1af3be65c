/*
 * Saves a whole set of betting slip selections and loads a set back; both calls are awaitable.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Sport.Apps.Core.Vm;

namespace Sport.Apps.Core.Infrastructure
{
	public interface IBettingSlipStore
	{
		Task SaveAsync(IEnumerable<IAppSelectionBettingSlipVm> selectionsToSave);

		Task<IEnumerable<IAppSelectionBettingSlipVm>> LoadAsync();
	}
}
