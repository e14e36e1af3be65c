/*
 * Produces an IApiHandshakeService through a single Create method.
 */
namespace Apps.Core.WebApi
{
    public interface IApiHandshakeServiceFactory
    {
        IApiHandshakeService Create();
    }
}
