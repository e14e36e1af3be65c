/*
 * Converts user context state objects to and from JSON through JsonHelper. The async methods catch
 * any exception, pass it to the injected error handler and return null or the type's default
 * instead of throwing. The synchronous Serialize lets exceptions through to the caller.
 */
using System;
using Apps.Core.Infrastructure;
using Global.Core.Infrastructure.WebApi;
using System.Threading.Tasks;
using Apps.Core.WebApi;
using Newtonsoft.Json;

namespace Global.Core.Domains.Auth
{
    public class UserContextStateService : IUserContextStateService
    {
        private readonly IErrorHandler _errorHandler;

        private readonly JsonHelper _jsonHelper;

        public UserContextStateService(IErrorHandler errorHandler)
        {
            _errorHandler = errorHandler;
            _jsonHelper = new JsonHelper();
        }

        public string Serialize<TUserContextState>(TUserContextState userContextState)
            where TUserContextState : IBaseUserContextState
        {
            var json = _jsonHelper.SerializeObject(userContextState);
            return json;
        }

        public async Task<string> SerializeAsync<TUserContextState>(TUserContextState userContextState) where TUserContextState : IBaseUserContextState
        {
            try
            {
                var json = await _jsonHelper.SerializeObjectAsync(userContextState);
                return json;
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }

            // Reached only after a caught exception, so callers receive null and must check for
            // it.
            return await Task.FromResult(default(string));
        }

        public async Task<TUserContextState> DeserializeAsync<TUserContextState>(string json)
            where TUserContextState : IBaseUserContextState
        {
            try
            {
                var userContextState = await _jsonHelper.DeserializeObjectAsync<TUserContextState>(json);
                return userContextState;
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }

            // On failure the default is returned: null for class states, or an all-default value
            // for struct states.
            return await Task.FromResult(default(TUserContextState));
        }
    }
}
