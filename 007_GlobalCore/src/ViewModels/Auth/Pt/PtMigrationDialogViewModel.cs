/*
 * Dialog that tells a Portuguese user the account needs migrating. Its title, content and button
 * texts are looked up once in the constructor, so a language change after the dialog is built does
 * not update them. Its single command opens the migration screen and then closes the dialog.
 */
using System.Windows.Input;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Global.Core.Domains.Translations;
using Global.Core.Translation;

namespace Global.Core.ViewModels.Auth.Pt
{
    /// <summary>
    /// Adds no member to IMvxDialogViewModel.
    /// </summary>
    public interface IPtMigrationDialogViewModel : IMvxDialogViewModel
    {
    }

    /// <summary>
    /// Tells a Portuguese user logging in that the account must be migrated, and opens the
    /// migration page.
    /// </summary>
    public class PtMigrationDialogViewModel : DialogViewModelBase, IPtMigrationDialogViewModel
    {
        public PtMigrationDialogViewModel(ITranslationService translationService)
        {
            Title = translationService.Get(TranslationValues.TranslationUniverseKey, TranslationValues.Migration_pt_title);
            Content = translationService.Get(TranslationValues.TranslationUniverseKey, TranslationValues.Migration_pt_Content);
            MigrateButton = translationService.Get(TranslationValues.TranslationUniverseKey, TranslationValues.Migration_pt_btn);
            MigrateCommand = new Command(Migrate);
        }

        public string Title { get; private set; }

        public string Content { get; private set; }

        public string MigrateButton { get; private set; }

        public ICommand MigrateCommand { get; private set; }

        private void Migrate()
        {
            // Navigation to the migration screen is requested first, and the dialog closes itself
            // after that.
            ShowViewModel<PtMigrationViewModel>();
            Close(this);
        }
    }
}
