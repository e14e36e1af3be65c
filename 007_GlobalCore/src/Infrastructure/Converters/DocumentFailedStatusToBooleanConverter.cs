using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;

namespace Global.Core.Infrastructure.Converters
{
    /// <summary>
    /// Used to display Spinner on a Document when the Status is failed
    /// </summary>
    public class DocumentFailedStatusToBooleanConverter : MvxValueConverter<byte, bool>
    {
        /// <summary>
        /// Only the exact value 9 gives true. Every other byte, including 0, gives false.
        /// </summary>
        protected override bool Convert(byte value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == 9;
        }
    }
}
