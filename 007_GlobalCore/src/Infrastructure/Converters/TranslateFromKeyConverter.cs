/*
 * Binding converter that turns a translation reference into its displayed text. The service
 * resolved from the container looks up the text by namespace and key, and the reference then gets
 * a chance to reshape that text.
 */
using System;
using System.Globalization;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Global.Core.Domains.Translations;
using Global.Core.Translation;

namespace Global.Core.Infrastructure.Converters
{
    /// <summary>
    /// Shows the translated text of a key (a TranslationTuple or any other IUniverseTranslation).
    /// </summary>
    public class TranslateFromKeyConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var translation = value as IUniverseTranslation;
            // Any other value shows as its own ToString, and null shows as an empty string.
            if (translation == null)
                return value == null ? string.Empty : value.ToString();

            var text = Mvx.Resolve<ITranslationService>().Get(translation.GetNamespaceKey(), translation.GetTranslationKey());
            return translation.TransformTranslationText(text);
        }
    }
}
