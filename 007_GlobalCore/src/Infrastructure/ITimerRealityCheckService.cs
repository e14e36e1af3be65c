/*
 * The reality-check popup flow: register a login without awaiting it, get the popup text, show the
 * popup, and record whether the user chose to continue.
 */
using System.Threading.Tasks;
using Global.Core.Domains.Legal;
using Global.Core.Domains.Translations;

namespace Global.Core.Infrastructure
{
    public interface ITimerRealityCheckService
	{
		void RegisterLoginFireAndForget();
		Task<string> GetPopupMessageAsync();
		Task SetPopupResultAsync(bool @continue);
		Task ShowPopupAsync();
	}
}
