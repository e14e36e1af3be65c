using System;
using System.Globalization;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Global.Core.Domains.Documents;
using Global.Core.Domains.Translations;

namespace AppAndroid.Core.Converters
{
    /// <summary>
    /// The translated text of a document status: key "DocumentStatus" followed by the status name
    /// (DocumentStatusPending, DocumentStatusValidate...) in the global translations.
    /// </summary>
    public class DocumentStatusToDescriptionConverter : MvxValueConverter<DocumentStatus, string>
    {
        protected override string Convert(DocumentStatus value, Type targetType, object parameter, CultureInfo culture)
        {
            return Mvx.Resolve<ITranslationService>().Get("global", "DocumentStatus" + value);
        }
    }
}
