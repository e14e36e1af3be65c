/*
 * Login outcome contract covering status, authentication, redirection and recap needs, and the
 * message; the generic form adds the typed user.
 */
namespace Global.Core.Domains.Auth
{
    public interface IBaseLoginState
    {

        string Status { get; set; }
        bool IsAuthenticated { get; }
        bool NeedRedirection { get; }
        bool NeedRecap { get; }
        string RedirectionUrl { get; }
        string MessageCode { get; }
        string Message { get; }
    }

    public interface IBaseLoginState<TUserModel> : IBaseLoginState
    {
        TUserModel User { get; }
    }
}
