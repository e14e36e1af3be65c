using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;

namespace Global.Core.Infrastructure.Converters
{
     /// <summary>
    /// Used to display Spinner instead of date on document history depending of the status (cancel, temporary ...)
    /// </summary>
    public class DocumentStatusToBooleanDateVisibilityConverter : MvxValueConverter<byte, bool>
    {
        protected override bool Convert(byte value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only 0 gives false. Every other byte value from 1 to 255 gives true.
            return value != 0;
        }
    }
}
