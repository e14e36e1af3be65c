/*
 * Timestamped data storage with an added async step that initializes its tables.
 */
using System.Threading.Tasks;
using Apps.Core.Infrastructure.Data;

namespace Global.Core.Infrastructure.Data
{
	public interface IGlobalTimestampedDataStorage : ITimestampedDataStorage
	{
		Task InitializeTablesAsync();
	}
}
