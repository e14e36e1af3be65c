using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core.Views.Auth
{
    /// <summary>
    /// Forgotten password form, with its footer placed in the container passed to the base.
    /// </summary>
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(ForgottenPasswordViewModel))]
    public class ForgottenPasswordView : GlobalNavigationFragment<ForgottenPasswordViewModel>
    {
        public ForgottenPasswordView() : base(Resource.Layout.global_forgottenpassword_fragment, Resource.Id.global_forgotten_password_container_footer)
        {
        }
    }
}
