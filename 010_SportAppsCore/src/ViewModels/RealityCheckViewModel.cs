/*
 * Subclass of the shared reality check view model that forwards the translation and timer services
 * to the base constructor and adds nothing.
 */
using Global.Core.Domains.Translations;
using Global.Core.Infrastructure;

namespace Sport.Apps.Core.ViewModels
{
    public class RealityCheckViewModel : Global.Core.ViewModels.RealityCheckViewModel
    {
        public RealityCheckViewModel(ITranslationService translationService, ITimerRealityCheckService realityCheckService)
            : base(translationService, realityCheckService)
        {
        }
    }
}
