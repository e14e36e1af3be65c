/*
 * Timestamped data storage that reports whether it is static and creates its tables
 * asynchronously.
 */
using Apps.Core.Infrastructure.Data;
using System.Threading.Tasks;

namespace Sport.Apps.Core.Infrastructure.Data
{
	public interface ISportStaticTimestampedDataStorage : ITimestampedDataStorage
	{
		bool IsStatic { get; }

		Task InitializeTablesAsync();
	}
}
