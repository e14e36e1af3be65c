/*
 * Shows the closing screen of a registration flow. Init stores a token. StartAsync loads the
 * translated conclusion text that ConclusionText exposes. The documents command then navigates to
 * IRegulationDocumentsSendViewModel and passes the stored token as the navigation parameter named
 * token.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Global.Core.Infrastructure;
using Global.Core.Domains.Translations;
namespace Global.Core.ViewModels.LegalAuthentication.Pt
{
    public class PtCongratulationViewModel : NavigationViewModel
    {
        private readonly ITranslationService _translationService;
        private string _conclusionText;
        private string _token;

        public PtCongratulationViewModel(ITranslationService translationService)
            : base()
        {
            // Thirteen positional arguments, twelve flags and one always-true predicate, set this
            // screen's shell chrome; their meaning is defined by ShellCustomization.
            ShellCustomization = new ShellCustomization(
                false,
                true,
                true,
                false,
                false,
                false,
                false,
                () => true,
                true,
                false,
                false,
                true,
                false);

            _translationService = translationService;
            GoToDocumentsCommand = new Command(GoToDocuments);
        }

        public void Init(string token)
        {
            _token = token;
        }


        protected override async Task StartAsync()
        {
            // Read from the global translation group each time the view model starts.
            _conclusionText = _translationService.Get("global", "Register_Confirmation_Conclusion");
        }

        public ICommand GoToDocumentsCommand { get; set; }

        public void GoToDocuments()
        {
            // _token is whatever Init received, so navigating before Init passes a null token.
            ShowViewModel<IRegulationDocumentsSendViewModel>(new { token = _token });
        }

        public string ConclusionText
        {
            get { return _conclusionText; }
        }
    }
}
