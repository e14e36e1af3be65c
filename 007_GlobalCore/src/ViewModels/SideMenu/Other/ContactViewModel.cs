/*
 * Drives the contact form. It loads help categories, tracks the selected category and subcategory,
 * fetches the FAQ entries for that pair, validates the email and sends the question. StartAsync
 * validates the email, loads the categories and selects the first one. That category's setter
 * selects its first subcategory, and the subcategory setter then fetches the FAQ items in the
 * background. Email is required only while logged out, and LoggedIn and LoggedOut messages switch
 * that rule and revalidate. A successful send shows a confirmation containing the service's
 * response text and then returns to the root view.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.Infrastructure.Navigation;
using Apps.Core.Infrastructure.Ui;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Other.Contact;
using Global.Core.Domains.Translations;
using Global.Core.Events;
using Global.Core.Helpers;
using Global.Core.Infrastructure.Ui;
using Global.Core.Infrastructure.Ui.Html;
using MvvmCross.Plugins.Messenger;
using Plugin.Settings.Abstractions;

namespace Global.Core.ViewModels.SideMenu.Other
{
    public class ContactViewModel : NavigationViewModel
    {
        private readonly IContactService _contactService;
        private readonly IMessageBoxService _messageBoxService;
        private readonly IHyperTextService _hyperTextService;
        private ICollection<HelpCategoryModel> _categories;
        private HelpCategoryModel _selectedCategory;
        private string _question;
        private string _email;
        private bool _hasEmailError;
        private bool _displayEmailError;
        private bool _hasFinishedEditingEmail;
        private string _phoneNumber;
        private HelpSubcategoryModel _selectedSubCategory;
        private ICollection<ContactFaqItemViewModel> _helpCentreItems;
        private bool _isFaqDisplayed;
        private bool _isEmailRequired;
        /// <summary>
        /// The tokens are stored so the subscriptions stay alive, because the MvvmCross messenger
        /// drops a subscription once its token is collected.
        /// </summary>
        private MvxSubscriptionToken _loggedInToken;
        private MvxSubscriptionToken _loggedOutToken;
        /// <summary>
        /// Alternates question and answer texts, in item order.
        /// </summary>
        private List<string> _flattenedHelpCentreItems;

        public ICollection<HelpCategoryModel> Categories { get { return _categories; } set { SetProperty(ref _categories, value); } }

        public List<string> FlattenedHelpCentreItems { get { return _flattenedHelpCentreItems; } set { SetProperty(ref _flattenedHelpCentreItems, value, "FlattenedHelpCentreItems"); } }

        public HelpCategoryModel SelectedCategory
        {
            get { return _selectedCategory; }
            set
            {
                // SetProperty returns false for an unchanged value, so nothing below runs. When
                // categories fail to load, StartAsync assigns null while the field is still null,
                // so Subcategories is never read.
                if (!SetProperty(ref _selectedCategory, value)) return;
                // This is null when the category has no subcategories. Assigning it sets off the
                // FAQ fetch.
                SelectedSubCategory = value.Subcategories.FirstOrDefault();
            }
        }

        public HelpSubcategoryModel SelectedSubCategory
        {
            get { return _selectedSubCategory; }
            set
            {
                if (!SetProperty(ref _selectedSubCategory, value)) return;
                // CanSend reads SelectedSubCategory, so the command's enabled state must be
                // refreshed here.
                SendCommand.RaiseCanExecuteChanged();
                HandleSelectedSubCategoryHasChangedAsync();
            }
        }

        /// <summary>
        /// Flattening reads _helpCentreItems, so it has to run after SetProperty stores the new
        /// list.
        /// </summary>
        public ICollection<ContactFaqItemViewModel> HelpCentreItems { get { return _helpCentreItems; } set { SetProperty(ref _helpCentreItems, value); FlattenedHelpCentreItems = GetFlattenItems(); } }

        /// <summary>
        /// For items A and B this yields [A.Question, A.Answer, B.Question, B.Answer].
        /// </summary>
        private List<string> GetFlattenItems()
        {
            var items = new List<string>();
            foreach (var item in _helpCentreItems)
            {
                items.AddRange(new[] { item.Question, item.Answer });
            }
            return items;
        }

        public void Init(bool hideAccountButton)
        {
            ShellCustomization = new ShellCustomization(hideAccount: hideAccountButton);
        }

        private void HandleSelectedSubCategoryHasChangedAsync()
        {
            // The setter that calls this is synchronous, so the fetch is started without being
            // awaited and is routed through ErrorHandler.HandleAsync.
            ErrorHandler.HandleAsync(TryHandleSelectedSubCategoryHasChangedAsync);
        }

        private async Task TryHandleSelectedSubCategoryHasChangedAsync()
        {
            // Both ids are needed for the request. The subcategory is null when the chosen
            // category has none.
            if (SelectedCategory == null || SelectedSubCategory == null) return;
            var request = new FaqItemsRequest
            {
                SubjectId = SelectedCategory.SubjectId,
                SubSubjectId = SelectedSubCategory.Id
            };

            var items = await ExecuteAsync(
                x => _contactService.SendCenterFaqItemsAsync(request, x),
                showsLoadingBar: false);
            // On a null result, the previous list and IsFaqDisplayed stay as they were.
            if (items == null) return;
            // Every item gets OnItemCollapsed, so expanding one item closes the rest.
            HelpCentreItems = items.Select(i => new ContactFaqItemViewModel(OnItemCollapsed)
            {
                Question = i.Label,
                Answer = i.Text
            }).ToList();
            IsFaqDisplayed = HelpCentreItems.Any();
        }

        private void OnItemCollapsed(ContactFaqItemViewModel source)
        {
            // Deselects every item except the source, which keeps the state it just toggled to, so
            // at most one answer is open.
            foreach (var item in HelpCentreItems)
            {
                if (item != source) item.IsSelected = false;
            }
        }

        public string Question { get { return _question; } set { if (SetProperty(ref _question, value)) SendCommand.RaiseCanExecuteChanged(); } }

        /// <summary>
        /// The email is revalidated on every assignment, even when the value is unchanged.
        /// </summary>
        public string Email { get { return _email; } set { SetProperty(ref _email, value); ValidateEmail(); } }
        public string EmailError { get; private set; }

        public void ValidateEmail()
        {
            // This is false whenever email is not required. Otherwise, an empty email or one not
            // matching the pattern sets the error. The pattern accepts a local part, an @, and
            // then either a bracketed dotted IPv4 address or dot-separated labels ending in a
            // label of at least two letters.
            HasEmailError = IsEmailRequired && (string.IsNullOrEmpty(Email) || !Regex.IsMatch(Email, @"^(([^<>()[\]\\.,;:\s@\"" ]+(\.[^><>()[\]\\.,;:\s@\""]+)*)|(\"".+\""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant));
        }

        public bool HasEmailError
        {
            get { return _hasEmailError; }
            private set
            {
                // DisplayEmailError is recomputed even when the value is unchanged, so an error is
                // shown only once editing has finished.
                if (SetProperty(ref _hasEmailError, value)) SendCommand.RaiseCanExecuteChanged();
                DisplayEmailError = value && HasFinishedEditingEmail;
            }
        }

        public bool HasFinishedEditingEmail
        {
            get { return _hasFinishedEditingEmail; }
            set
            {
                // Setting this to true is what makes an existing error visible, and setting it to
                // false hides it again. No change notification is raised for this property itself.
                _hasFinishedEditingEmail = value;
                DisplayEmailError = value && HasEmailError;
            }
        }

        public bool DisplayEmailError { get { return _displayEmailError; } set { SetProperty(ref _displayEmailError, value); } }

        public string PhoneNumber { get { return _phoneNumber; } set { if (SetProperty(ref _phoneNumber, value)) SendCommand.RaiseCanExecuteChanged(); } }

        public bool IsFaqDisplayed { get { return _isFaqDisplayed; } set { SetProperty(ref _isFaqDisplayed, value); } }

        /// <summary>
        /// Revalidating here clears or raises the error as soon as the login state changes the
        /// requirement.
        /// </summary>
        public bool IsEmailRequired { get { return _isEmailRequired; } set { if (SetProperty(ref _isEmailRequired, value)) ValidateEmail(); } }

        public AsyncCommand SendCommand { get; set; }
        public ContactViewModel(
            IContactService contactService,
            IMessageBoxService messageBoxService,
            IMessenger messenger,
            IUserContext userContext,
            IHyperTextService hyperTextService,
            ITranslationService translationService,
            IContactUsViewModel contactUsViewModel)
        {
            _contactService = contactService;
            _messageBoxService = messageBoxService;
            _hyperTextService = hyperTextService;

            // This writes to the field rather than the property. The property would validate, and
            // the HasEmailError setter calls SendCommand, which is not created until below.
            _isEmailRequired = !userContext.Authenticated;
            _loggedInToken = messenger.SubscribeOnMainThread<LoggedIn>(OnLoggedIn);
            _loggedOutToken = messenger.SubscribeOnMainThread<LoggedOut>(OnLoggedOut);
            // Question, PhoneNumber, HasEmailError and SelectedSubCategory raise CanExecuteChanged
            // themselves, because this predicate reads them indirectly.
            SendCommand = new AsyncCommand(SendAsync, () => !IsBusy && CanSend);
            OpenLinkCommand = new MvxCommand(OpenLink);
            // The error text is translated once, at construction.
            EmailError = translationService.Get("global", "contactMailInvalid");
        }

        public IMvxCommand OpenLinkCommand { get; private set; }

        private void OpenLink()
        {
            // Opens the first hyperlink in the answer of the expanded item. It does nothing when
            // no item is expanded or the answer contains no link.
            var activeItem = HelpCentreItems.FirstOrDefault(i => i.IsSelected);
            if (activeItem == null) return;

            var texts = new HtmlExtractedContent(activeItem.Answer);
            if(texts.HyperTexts.Any()) _hyperTextService.Open(texts.HyperTexts.First());
        }

        private void OnLoggedOut(LoggedOut obj)
        {
            IsEmailRequired = true;
        }

        private void OnLoggedIn(LoggedIn obj)
        {
            IsEmailRequired = false;
        }

        /// <summary>
        /// An email error only blocks sending while email is required, because HasEmailError is
        /// false otherwise.
        /// </summary>
        public bool CanSend { get { return !string.IsNullOrWhiteSpace(Question) && !HasEmailError && SelectedCategory != null && SelectedSubCategory != null; } }

        protected override async Task StartAsync()
        {
            // The constructor skipped validation, so this establishes HasEmailError for the
            // initial login state.
            ValidateEmail();
            Categories = await ExecuteAsync(
                x => _contactService.LoadCategoriesWithSubcategoriesAsync(x),
                showsLoadingBar: false);
            // Choosing the first category sets off the chain: category, then first subcategory,
            // then FAQ fetch.
            SelectedCategory = Categories == null ? null : Categories.FirstOrDefault();
        }

        private async Task SendAsync()
        {
            var request = new ContactRequest
            {
                Email = Email,
                Question = Question,
                SubjectId = SelectedCategory.SubjectId,
                SubSubjectId = SelectedSubCategory.Id,
                PhoneNumber = PhoneNumber
            };

            var response = await ExecuteAsync(
                x => _contactService.SendAsync(request, x),
                showsLoadingBar: false);
            // A null or empty response leaves the user on the form with their input kept.
            if (string.IsNullOrEmpty(response)) return;
            // The response text replaces the {{result}} placeholder, and tags are stripped because
            // the message box shows plain text.
            var message = TextSource
                .GetText("contactConfirmOk")
                .Replace("{{result}}", response);
            // Awaiting the dialog means navigation back to the root happens only after it is
            // dismissed.
            await _messageBoxService.ShowAsync("", message.StripTags(), TextSource.GetText("Navigation_Home"));
            ChangePresentation(new BackToRootPresentationHint(this));
        }
    }
}
