using System;
using System.Globalization;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Global.Core.Domains.Translations;

namespace AppAndroid.Core.Converters
{
    /// <summary>
    /// Translates the key made of the converter parameter (a key prefix) followed by the bound value,
    /// in the global translations: parameter "DocumentsType" and value "Bill" give DocumentsTypeBill.
    /// </summary>
    public class TranslateFromCompositeKeyConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            return Mvx.Resolve<ITranslationService>().Get("global", string.Concat(parameter, value));
        }
    }
}
