using System.Net.Http;
using System.Threading.Tasks;

namespace Apps.Core.WebApi
{
    /// <summary>
    /// Single static instance Token repository.
    /// </summary>
    public interface ITokenService
    {
        /// <summary>
        /// Current token held by the single shared repository.
        /// </summary>
        Token Token { get; }

        Task HandshakeAsync();

        /// <summary>
        /// If you don't pass true to the force parameter, then the token mustn't be valid and soon to expire.
        /// </summary>
        void UpdateToken(HttpResponseMessage response, bool force = false);

        /// <summary>
        /// If you don't pass true to the force parameter, then the token mustn't be older than the current persisted one.
        /// </summary>
        void UpdateToken(Token token, bool force = false);
    }
}
