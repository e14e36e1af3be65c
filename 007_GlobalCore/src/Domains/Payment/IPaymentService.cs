/*
 * Returns the payment URL as a string, asynchronously and with a cancellation token.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Domains.Mailbox;

namespace Global.Core.Domains.Payment
{
	public interface IPaymentService
	{
        Task<string> GetPaymentUrl(CancellationToken cancellationToken);
	}
}
