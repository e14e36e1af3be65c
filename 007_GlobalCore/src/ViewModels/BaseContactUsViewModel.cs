/*
 * Backs a contact-us widget. Start first fills the display strings from the "global" translation
 * group, then loads the current site's contact settings from the contact service. From those
 * settings it sets which of email, phone and chat are active, along with the email and chat KPI
 * publication texts. Every bindable property raises a change notification, so a bound view picks
 * up values as they arrive. GetContactusHeight turns the channel flags into a container height, so
 * it only reflects the service data once loading has finished; a failed load is logged and hides
 * the support block.
 */
namespace Global.Core.ViewModels
{
    using System.Threading;
    using System.Threading.Tasks;
    using Apps.Core.Infrastructure.Commands;
    using Apps.Core.Infrastructure.Mvvm;
    using Apps.Core.Log;
    using Apps.Core.WebApi;
    using Domains.Auth;
    using Domains.Other.Contact;
    using Domains.Translations;

    public class BaseContactUsViewModel : NavigationViewModel, IContactUsViewModel
    {
        /// <summary>
        /// Full container height when all three channels are shown; each inactive channel subtracts
        /// one _contactBoxSize from it.
        /// </summary>
        public const int _contactusContainerSize = 240;
        /// <summary>
        /// Height of one channel box: 240 - 57 = 183 with one channel off, 126 with two off, 69
        /// with all three off.
        /// </summary>
        public const int _contactBoxSize = 57;
        /// <summary>
        /// The channel flags start false, so GetContactusHeight returns 0 until a successful load
        /// sets SupportIsActive.
        /// </summary>
        private bool _emailIsActive;
        private bool _phoneIsActive;
        private bool _chatIsActive;
        private bool _supportIsActive;

        private readonly IContactService _contactService;
        private readonly IUserContext _userContext;
        private readonly ITranslationService _translationService;
        private readonly ILogger _logger;

        /// <summary>
        /// Filled only from publications with category 1 (email) and 2 (chat); they keep their
        /// defaults when the response has no matching entry.
        /// </summary>
        private bool _kpiEmailPublicationsIsVisible;
        private string _kpiEmailPublicationValue;
        private bool _kpiChatPublicationsIsVisible;
        /// <summary>
        /// Both link fields come from translations, not from the service response.
        /// </summary>
        private string _mailtohref;
        private string _calltohref;

        private string _contactUsWidgetTitle;
        private string _contactUsWidgetDescription;

        private string _kpiArtTitle;
        private string _contactUsBy;
        private string _contactUsByEmail;
        private string _contactUsByPhone;
        private string _contactUsByChat;
        private string _contactUsPhoneTime;
        private string _kpiChatPublicationValue;

        /// <summary>
        /// Only stores dependencies; no loading happens until Start.
        /// </summary>
        public BaseContactUsViewModel(IContactService contactService, IUserContext userContext, ITranslationService translationService, ILogger logger)
        {
            _contactService = contactService;
            _userContext = userContext;
            _translationService = translationService;
            _logger = logger;
        }

        /// <summary>
        /// Being async void, Start returns to its caller at the first awaited service call, so
        /// callers cannot wait for the load; the load catches its own exceptions. Translations are
        /// set before the await, so labels appear at once.
        /// </summary>
        public override async void Start()
        {
            base.Start();
            InitTranslations();
            await LoadContactUsManagementDetails();
        }

        private void InitTranslations()
        {
            ContactUsWidgetTitle = _translationService.Get("global", "contactUsWidgetTitle");
            ContactUsWidgetDescription = _translationService.Get("global", "contactUsWidgetDescription");

            // ": " is appended so the KPI value can follow the title directly.
            KpiArtTitle = _translationService.Get("global", "KpiArtTitle") + ": ";
            ContactUsBy = _translationService.Get("global", "ContactUsByLabel");
            ContactUsByEmail = _translationService.Get("global", "ContactUsEmailLabel");
            ContactUsByPhone = _translationService.Get("global", "ContactUsPhoneLabel");
            ContactUsByChat = _translationService.Get("global", "ContactUsChatLabel");
            ContactUsPhoneTime = _translationService.Get("global", "ContactUsPhoneTime");
            Mailtohref = _translationService.Get("global", "ContactUsMail");
            Calltohref = _translationService.Get("global", "ContactUsPhoneNumber");
        }

        /// <summary>
        /// Reads the user's site code, calls the service under a timeout token, and copies the
        /// result into the bound properties; a null response leaves every flag as it was.
        /// </summary>
        private async Task LoadContactUsManagementDetails()
        {
            try
            {
                string sitecode = _userContext.Language.SiteCode;

                ContactusManagement contactUsGet;
                // The token source is disposed as soon as the call returns, so the timeout covers
                // only the service call and not the processing below.
                using (var cts = new CancellationTokenSource(CancellationTokenParams.DefaultTimeout))
                {
                    var contactusManagement = await _contactService.GetContactUsDetails(sitecode, cts.Token);
                    contactUsGet = contactusManagement;
                }
                if (contactUsGet != null)
                {
                    EmailIsActive = contactUsGet.IsEmailActive;
                    PhoneIsActive = contactUsGet.IsPhoneActive;
                    ChatIsActive = contactUsGet.IsChatActive;
                    // !(chat false && email false) equals chat || email, so support is active when
                    // any channel is. Example: email false, chat false, phone true gives true; all
                    // three false gives false.
                    SupportIsActive = !(ChatIsActive == false && EmailIsActive == false) || PhoneIsActive;

                    // A later publication with the same category overwrites an earlier one;
                    // category ids other than 1 and 2 are ignored.
                    foreach (var kpiPublication in contactUsGet.KpiPublications)
                    {
                        switch (kpiPublication.KpiCategoryId)
                        {
                            case 1:
                                KpiEmailPublicationsIsVisible = kpiPublication.IsVisible;
                                KpiEmailPublicationValue = kpiPublication.PublicationValue;
                                break;
                            case 2:
                                KpiChatPublicationsIsVisible = kpiPublication.IsVisible;
                                KpiChatPublicationValue = kpiPublication.PublicationValue;
                                break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, a timeout included, hides the block; the individual channel flags
                // keep their previous values, but GetContactusHeight still returns 0.
                SupportIsActive = false;
                _logger.LogError(ex, false);
            }
        }

        /// <summary>
        /// Returns 0 when support is inactive, otherwise 240 minus 57 per inactive channel.
        /// Example: email and phone active, chat off: 240 - 57 = 183.
        /// </summary>
        public int GetContactusHeight()
        {
            int heigth = 0;
            if (SupportIsActive)
            {
                heigth = _contactusContainerSize;
                if (!EmailIsActive) heigth -= _contactBoxSize;
                if (!ChatIsActive) heigth -= _contactBoxSize;
                if (!PhoneIsActive) heigth -= _contactBoxSize;
            }

            return heigth;
        }

        #region Properties
        /// <summary>
        /// Always true here; it is virtual so a subclass can return something else.
        /// </summary>
        public virtual bool IsQuestionMarkDisplayed => true;

        /// <summary>
        /// These four flags feed GetContactusHeight, but setting them neither recomputes
        /// SupportIsActive nor notifies about a new height.
        /// </summary>
        public bool EmailIsActive
        {
            get => _emailIsActive;
            set
            {
                SetProperty(ref _emailIsActive, value);
                RaisePropertyChanged(() => EmailIsActive);
            }
        }
        public bool PhoneIsActive
        {
            get => _phoneIsActive;
            set
            {
                SetProperty(ref _phoneIsActive, value);
                RaisePropertyChanged(() => PhoneIsActive);
            }
        }
        public bool ChatIsActive
        {
            get => _chatIsActive;
            set
            {
                SetProperty(ref _chatIsActive, value);
                RaisePropertyChanged(() => ChatIsActive);
            }
        }
        public bool SupportIsActive
        {
            get => _supportIsActive;
            set
            {
                SetProperty(ref _supportIsActive, value);
                RaisePropertyChanged(() => SupportIsActive);
            }
        }
        /// <summary>
        /// Holds the translated ContactUsMail text as is; no scheme prefix is added here.
        /// </summary>
        public string Mailtohref
        {
            get => _mailtohref;
            set
            {
                _mailtohref = value;
                RaisePropertyChanged(() => Mailtohref);
            }
        }
        public string Calltohref
        {
            get => _calltohref;
            set
            {
                _calltohref = value;
                RaisePropertyChanged(() => Calltohref);
            }
        }

        public bool KpiEmailPublicationsIsVisible
        {
            get => _kpiEmailPublicationsIsVisible;
            set
            {
                _kpiEmailPublicationsIsVisible = value;
                RaisePropertyChanged(() => KpiEmailPublicationsIsVisible);
            }
        }
        public bool KpiChatPublicationsIsVisible
        {
            get => _kpiChatPublicationsIsVisible;
            set
            {
                _kpiChatPublicationsIsVisible = value;
                RaisePropertyChanged(() => KpiChatPublicationsIsVisible);
            }
        }
        public string ContactUsWidgetTitle
        {
            get => _contactUsWidgetTitle;
            set
            {
                _contactUsWidgetTitle = value;
                RaisePropertyChanged(() => ContactUsWidgetTitle);
            }
        }
        public string ContactUsWidgetDescription
        {
            get => _contactUsWidgetDescription;
            set
            {
                _contactUsWidgetDescription = value;
                RaisePropertyChanged(() => ContactUsWidgetDescription);
            }
        }
        public string ContactUsByEmail
        {
            get => _contactUsByEmail;
            set
            {
                _contactUsByEmail = value;
                RaisePropertyChanged(() => ContactUsByEmail);
            }
        }
        public string KpiArtTitle
        {
            get => _kpiArtTitle;
            set
            {
                _kpiArtTitle = value;
                RaisePropertyChanged(() => KpiArtTitle);
            }
        }
        public string KpiEmailPublicationValue
        {
            get => _kpiEmailPublicationValue;
            set
            {
                _kpiEmailPublicationValue = value;
                RaisePropertyChanged(() => KpiEmailPublicationValue);
            }
        }
        public string ContactUsByPhone
        {
            get => _contactUsByPhone;
            set
            {
                _contactUsByPhone = value;
                RaisePropertyChanged(() => ContactUsByPhone);
            }
        }
        public string ContactUsPhoneTime
        {
            get => _contactUsPhoneTime;
            set
            {
                _contactUsPhoneTime = value;
                RaisePropertyChanged(() => ContactUsPhoneTime);
            }
        }
        public string KpiChatPublicationValue
        {
            get => _kpiChatPublicationValue;
            set
            {
                _kpiChatPublicationValue = value;
                RaisePropertyChanged(() => KpiChatPublicationValue);
            }
        }
        public string ContactUsByChat
        {
            get => _contactUsByChat;
            set
            {
                _contactUsByChat = value;
                RaisePropertyChanged(() => ContactUsByChat);
            }
        }
        public string ContactUsBy
        {
            get => _contactUsBy;
            set
            {
                _contactUsBy = value;
                RaisePropertyChanged(() => ContactUsBy);
            }
        }
        #endregion
    }
}
