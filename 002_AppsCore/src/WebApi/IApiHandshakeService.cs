using System.Threading.Tasks;

namespace Apps.Core.WebApi
{
    /// <summary>
    /// Service to manage token validation and renewal.
    /// </summary>
    public interface IApiHandshakeService
    {
        /// <summary>
        /// Token validity is also verified and the token is renewed if needed.
        /// </summary>
        void SetRequestHeader(Token token);

        /// <summary>
        /// Returns an empty Task if a handshake is currently in progress.
        /// Do not perform a handshake if the token has already been renewed by another ApiClient.
        /// </summary>
        Task<TokenResponse> HandshakeAsync();
    }
}
