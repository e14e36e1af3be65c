/*
 * A cancellable fetch of promotions, returned as a mutable List.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Global.Core.Domains.Promotions
{
	public interface IPromotionService
	{
		Task<List<Promotion>> GetAsync(CancellationToken cancellationToken);
	}
}
