/*
 * A synchronous token store: save with an optional force flag, retrieve, and remove.
 */
using Apps.Core.WebApi;

namespace Global.Core.Infrastructure.WebApi
{
	public interface ITokenRepository
	{
		void Save(Token token, bool force = false);

		Token Retrieve();

        void Remove();
    }
}
