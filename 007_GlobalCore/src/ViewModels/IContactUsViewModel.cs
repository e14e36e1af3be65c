/*
 * Contact-us view-model contract: read-only flags for which of email, phone, chat and support are
 * active, Mailtohref and Calltohref strings, texts for each channel and the KPI publications, and
 * a height query. It also takes on the MvvmCross, text-source, navigation, cleanup and IDisposable
 * contracts, so implementations must be disposable and cleanable.
 */
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.MvvmCross.ViewModels;
using System;

namespace Global.Core.ViewModels
{
    public interface IContactUsViewModel : IMvxViewModel, ITextSourceModel, INavigationViewModel, ICleanableViewModel, IDisposable
    {
        /// <summary>
        /// A method, not a property, so no change notification comes with a new height; callers
        /// must ask again.
        /// </summary>
        int GetContactusHeight();

        Boolean IsQuestionMarkDisplayed { get; }
        bool EmailIsActive { get; }

        bool PhoneIsActive { get; }

        bool ChatIsActive { get; }

        bool SupportIsActive { get; }

        String Mailtohref { get; }

        String Calltohref { get; }

        bool KpiEmailPublicationsIsVisible { get; }

        bool KpiChatPublicationsIsVisible { get; }

        string ContactUsWidgetTitle { get; }

        string ContactUsWidgetDescription { get; }

        string ContactUsByEmail { get; }

        string KpiArtTitle { get; }

        string KpiEmailPublicationValue { get; }

        string ContactUsByPhone { get; }

        string ContactUsPhoneTime { get; }

        string KpiChatPublicationValue { get; }

        string ContactUsByChat { get; }

        string ContactUsBy { get; }
    }
}
