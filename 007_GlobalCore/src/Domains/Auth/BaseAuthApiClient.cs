/*
 * Wraps the auth HTTP endpoints (login, recap validation, user info, logout and the two
 * forgotten-password steps) as typed calls. Each call builds a request body and hands it to an
 * IApiClient obtained through CreateClient. Results are deserialized into the login and user-info
 * models chosen by the subclass. No state is kept between calls beyond the injected factory.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.WebApi;
using Global.Core.Domains.Auth.Recap;
using Global.Core.Infrastructure.WebApi;

namespace Global.Core.Domains.Auth
{
    public abstract class BaseAuthApiClient<TLoginModel, TUserInfoModel> : IBaseAuthApiClient<TLoginModel, TUserInfoModel>
    {
        private readonly IGlobalClientFactory _globalClientFactory;

        protected BaseAuthApiClient(IGlobalClientFactory globalClientFactory)
        {
            _globalClientFactory = globalClientFactory;
        }

        public Task<TLoginModel> LoginAsync(string login, string password, DateTime? dateTime, CancellationToken cancellationToken)
        {
            // The birth date is sent as "yyyy-MM-dd" text, so 7 March 1990 becomes "1990-03-07"; a
            // null date is sent as an empty string rather than being left out of the body.
            var formModel = new
            {
                login,
                password,
                birthDate = dateTime == null ? "" : dateTime.Value.ToString("yyyy-MM-dd")
            };

            return CreateClient().PostAsync<TLoginModel>("login/login", formModel, cancellationToken, null, true);
        }

        public Task<TLoginModel> ValidateRecapAsync(ValidateModel data, CancellationToken cancellationToken)
        {      
            return CreateClient().PostAsync<TLoginModel>("login/recap", data, cancellationToken, null, false);
        }

        public async Task<TUserInfoModel> GetUserInfoAsync(CancellationToken cancellationToken)
        {
            // An already cancelled token returns the default model (null for reference types)
            // without issuing the request.
            if (cancellationToken.IsCancellationRequested)
                return default(TUserInfoModel);

            var userInfoModel = await CreateClient().GetAsync<TUserInfoModel>("account/userinfo", cancellationToken);
            return userInfoModel;
        }

        public Task LogoutAsync(CancellationToken cancellationToken)
        {
            var apiClient = CreateClient();
            return apiClient.PostAsync("login/logout", cancellationToken, true);
        }

        public Task<SecurityQuestionModel> GetForgottenPasswordQuestionAsync(string userName, string email,
            CancellationToken cancellationToken)
        {
            var apiClient = CreateClient();
            return apiClient.PostAsync<SecurityQuestionModel>("forgot/step1", new { userName, email }, cancellationToken, null, false);
        }

        public Task<PasswordRenewalModel> ForgottenPasswordAsync(string userName, string email, string securityAnswer, CancellationToken cancellationToken)
        {
            var apiClient = CreateClient();
            return apiClient.PostAsync<PasswordRenewalModel>("forgot/step2", new { userName, email, securityAnswer }, cancellationToken, null, false);
        }

        /// <summary>
        /// Asks the factory for a client on every request; subclasses can override this to supply a
        /// differently configured client.
        /// </summary>
        protected virtual IApiClient CreateClient()
        {
            return _globalClientFactory.Create();
        }
    }
}
