using Android.Content;
using Global.AppAndroid.Evsavel.Fr.Infrastructure;
using Sport.AppAndroid.Core;

namespace Global.AppAndroid.Evsavel.Fr
{
    /// <summary>
    /// The FR app's MvvmCross set-up: the shared set-up, then the French registrations over the
    /// shared ones.
    /// </summary>
    public class Setup : CoreSetup
    {
        public Setup(Context applicationContext) : base(applicationContext)
        {
        }

        protected override void InitializeIoC()
        {
            base.InitializeIoC();
            DependencyConfigurator.RegisterTypes();
        }
    }
}
