/*
 * Timestamped data storage whose only added member asynchronously initializes its tables.
 */
using Apps.Core.Infrastructure.Data;
using System.Threading.Tasks;

namespace Sport.Apps.Core.Infrastructure.Data
{
	public interface ISportVolatileTimestampedDataStorage : ITimestampedDataStorage
	{
		Task InitializeTablesAsync();
	}
}
