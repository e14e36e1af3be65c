/*
 * Toggles a competition favorite by id and label and reports a bool result asynchronously.
 */
using System.Threading.Tasks;

namespace Sport.Apps.Core.ViewModels
{
	public interface IToggleFavoriteViewModel
	{
		Task<bool> ToggleFavoriteAsync(int competitionId, string competitionLabel);
	}
}
