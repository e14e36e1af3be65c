/*
 * Exposes a read-only asynchronous callback that receives a single bool argument.
 */
using System;
using System.Threading.Tasks;

namespace Sport.Apps.Core.ViewModels.CashOut
{
	public interface IInteractionCallback
	{
		Func<bool, Task> Callback { get; }
	}
}
