/*
 * A binding converter that flips a bool in each direction.
 */
using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;

namespace Apps.Core.Infrastructure.Converters
{
    /// <summary>
    /// Negates a boolean, both ways.
    /// </summary>
    public class NotValueConverter : MvxValueConverter<bool, bool>
    {
        protected override bool Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return !value;
        }

        /// <summary>
        /// This also negates, so in a two-way binding a control showing true writes false back to
        /// the source.
        /// </summary>
        protected override bool ConvertBack(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return !value;
        }
    }
}
