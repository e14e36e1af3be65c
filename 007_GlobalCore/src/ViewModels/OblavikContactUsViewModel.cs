/*
 * Contact-us view model that reuses BaseContactUsViewModel unchanged except for one display flag.
 */
using Apps.Core.Log;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Other.Contact;
using Global.Core.Domains.Translations;

namespace Global.Core.ViewModels
{
    public class OblavikContactUsViewModel : BaseContactUsViewModel
    {
        public OblavikContactUsViewModel(
            IContactService contactService,
            IUserContext userContext,
            ITranslationService translationService,
            ILogger logger)
            : base(contactService, userContext, translationService, logger)
        {
        }

        /// <summary>
        /// Overrides the base setting so this contact-us variant never shows the question mark.
        /// </summary>
        public override bool IsQuestionMarkDisplayed
        {
            get
            {
                return false;
            }
        }
    }
}
