/*
 * The app update lifecycle: Init, Resume and Pause hooks, an async update check, and getting,
 * saving and testing whether to show an UpdateResult.
 */
using System.Threading.Tasks;
using Global.Core.Domains.Update;

namespace Global.Core.Infrastructure.Services.Update
{
	public interface IUpdateManagementService
	{
		void Init();

		void Resume();

		void Pause();

		Task<bool> CheckUpdateAsync();

		UpdateResult GetUpdateResult();

		bool UpdatePopupHasToBeShown(UpdateResult updateResult);

		void SaveUpdateResult(UpdateResult updateResult);
	}
}
