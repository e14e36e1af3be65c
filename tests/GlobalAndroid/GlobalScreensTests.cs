/*
 * Checks how DroidGlobalPresenter redirects a global screen. It refuses a sport view model,
 * accepts ForgottenPasswordViewModel, and turns that request into an indirection to
 * GlobalViewModel that carries the original parameters. Loading the indirection through the
 * default locator then shows the header and the requested screen, which GlobalTestHost records in
 * order. The resolver built on the presenter is registered before the presenter is asked anything.
 */
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Infrastructure;
using Global.AppAndroid.Core.Infrastructure.Ui;
using Global.Core.Infrastructure.Ui;
using Global.Core.ViewModels;
using Sport.Apps.Core.ViewModels;
using Tests.GlobalCore;
using Xunit;

namespace Tests.GlobalAndroid
{
    /// <summary>
    /// A global screen asked for outside the global activity is shown inside it: the request becomes
    /// one for GlobalViewModel, which shows the header and then the screen with its parameters.
    /// </summary>
    [Collection("Global")]
    public class GlobalScreensTests
    {
        [Fact]
        public void AGlobalScreenOpensInTheGlobalActivityWithItsParameters()
        {
            // The using block disposes the host when the test ends, whether it passes or fails.
            using (var host = new GlobalTestHost())
            {
                var presenter = new DroidGlobalPresenter();
                Mvx.RegisterSingleton<IViewModelTypeResolver>(new ViewModelTypeResolver(presenter));
                var request = new MvxViewModelRequest(typeof(ForgottenPasswordViewModel), new MvxBundle(new Dictionary<string, string> { { "login", "paul" } }), null, null);

                Assert.False(presenter.CanHandleShow(new MvxViewModelRequest(typeof(SportHomeViewModel), null, null, null)));
                Assert.True(presenter.CanHandleShow(request));
                var indirection = presenter.CreateIndirection(request);
                // Loads the view model type named by the indirection with its parameter values, as
                // navigation would. That load is what produces the shown screens checked below.
                new MvxDefaultViewModelLocator().Load(indirection.ViewModelType, new MvxBundle(indirection.ParameterValues), null);

                Assert.Equal(typeof(GlobalViewModel), indirection.ViewModelType);
                Assert.Equal(new[] { typeof(HeaderViewModel), typeof(ForgottenPasswordViewModel) }, host.Screens.Shown.Select(r => r.ViewModelType));
                // The second shown request is the forgotten-password one and still carries login =
                // paul, so the parameter passes through the indirection unchanged.
                Assert.Equal("paul", host.Screens.Shown[1].ParameterValues["login"]);
            }
        }
    }
}
