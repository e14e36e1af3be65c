/*
 * Loads the available languages into a list of row view models, marks the row matching the user's
 * current site code as selected, and asks for a language switch when the user picks a different
 * one. StartAsync fills Languages before it sets SelectedLanguage, because the SelectedLanguage
 * setter walks that list to update each row's IsSelected flag. Picking a row publishes
 * LanguageMustBeChanged, and when a LanguageChanged message arrives the screen closes itself. The
 * LanguageChanged subscription is made in the constructor and released in Dispose and CleanUp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Messages;
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Language;
using Global.Core.Events;

namespace Global.Core.ViewModels
{
    public class LanguagesViewModel : NavigationViewModel
    {
        /// <summary>
        /// Site code used to choose the selected row when the user's current language reports a
        /// null site code.
        /// </summary>
        private const string DefaultSiteCode = "gben";

        private readonly ILanguageService _languageService;
        private readonly IUserContext _userContext;
        private readonly IMessenger _messenger;

        private ICollection<LanguageViewModel> _languages;
        /// <summary>
        /// Token for the LanguageChanged subscription, kept so Dispose and CleanUp can unsubscribe
        /// this instance.
        /// </summary>
        private readonly MvvmCross.Plugins.Messenger.MvxSubscriptionToken _tkLanguageChanged;
        private LanguageViewModel _selectedLanguage;

        public LanguagesViewModel(ILanguageService languageService, IUserContext userContext, IMessenger messenger)
        {
            this._languageService = languageService;
            _userContext = userContext;
            _messenger = messenger;

            // The can-execute check rejects a null parameter, so ExecuteSelectLanguage is meant to
            // run only with a row.
            SelectLanguageCommand = new Command<LanguageViewModel>(ExecuteSelectLanguage, lm => lm != null);

            // The handler runs on a thread-pool thread rather than the UI thread.
            this._tkLanguageChanged = this._messenger.SubscribeOnThreadPoolThread<LanguageChanged>(HandleLanguageChanged);
        }

        public Command<LanguageViewModel> SelectLanguageCommand { get; private set; }

        public ICollection<LanguageViewModel> Languages
        {
            get { return _languages; }
            private set { SetProperty(ref _languages, value); }
        }

        public LanguageViewModel SelectedLanguage
        {
            get
            {
                return _selectedLanguage;
            }
            set
            {
                // The flags are refreshed only when SetProperty reports a change, so reselecting
                // the current row skips the loop.
                if (SetProperty(ref _selectedLanguage, value))
                {
                    foreach (var lanVm in _languages)
                    {
                        // Comparison is by reference, so at most one row ends up with IsSelected
                        // true; setting null clears every row.
                        lanVm.IsSelected = lanVm == this._selectedLanguage;
                    }
                }
            }
        }

        protected override async Task StartAsync()
        {
            // ExecuteAsync supplies the cancellation token for the service call; a null result
            // leaves Languages unset and nothing is selected.
            var languageModels = await this.ExecuteAsync(x => this._languageService.GetLanguagesAsync(x));

            if (languageModels == null) return;

            Languages = languageModels.Select(x => new LanguageViewModel(x)).ToList();

            // If no row carries the wanted site code, FirstOrDefault yields null and no row is
            // marked selected.
            SelectedLanguage = Languages.FirstOrDefault(l => l.SiteCode == (this._userContext.Language.SiteCode ?? DefaultSiteCode));
        }

        private void HandleLanguageChanged(LanguageChanged arg)
        {
            Close(this);
        }

        void ExecuteSelectLanguage(LanguageViewModel language)
        {
            SelectedLanguage = language;

            // The request is published only when the picked model differs from the current one by
            // Equals, so tapping the current language only refreshes the selection.
            if (!_userContext.Language.Equals(language.Model))
            {
                Messenger.Publish(new LanguageMustBeChanged(this, language.Model));
            }
        } 

        public override void Dispose()
        {
            // Guards against a missing messenger or token before unsubscribing.
            if (_messenger != null && _tkLanguageChanged != null)
            {
                _messenger.Unsubscribe<LanguageChanged>(this._tkLanguageChanged);
            }

            base.Dispose();
        }

        public override void CleanUp()
        {
            base.CleanUp();
            _messenger.Unsubscribe<LanguageChanged>(this._tkLanguageChanged);
        }

        /// <summary>
        /// Row wrapper that copies the display fields from a LanguageModel once at construction and
        /// adds a bindable IsSelected flag; Model keeps the source so it can be compared with the
        /// user's language and published.
        /// </summary>
        public class LanguageViewModel : MvxNotifyPropertyChanged
        {
            private bool _isSelected;

            public LanguageViewModel(LanguageModel model)
            {
                this.Model = model;

                this.SiteCode = model.SiteCode;
                this.Label = model.Label;
                this.LanguageCode = model.LanguageCode;
            }

            public LanguageModel Model { get; private set; }

            public bool IsSelected
            {
                get
                {
                    return _isSelected;
                }
                set
                {
                    SetProperty(ref _isSelected, value);
                }
            }

            public string SiteCode { get; private set; }

            public string LanguageCode { get; private set; }

            public string Label { get; private set; }
        }
    }
}
