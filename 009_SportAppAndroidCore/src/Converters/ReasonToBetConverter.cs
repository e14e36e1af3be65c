/*
 * Turns a sequence of reason strings into one HTML fragment. Inside each reason, the bold tags are
 * wrapped in a font tag coloured from a string resource, and the reasons are joined with <br>.
 */
using Android.App;
using Cirrious.CrossCore.Converters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Sport.AppAndroid.Core.Converters
{
    public class ReasonToBetConverter : MvxValueConverter<IEnumerable<string>, string>
    {
        protected override string Convert(IEnumerable<string> value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return DisplayReasonToBet(value);
        }

        private string DisplayReasonToBet(IEnumerable<string> reasonsToBet)
        {
            var counter = 0;
            // Materialises the sequence once so it can be counted and then iterated without
            // enumerating it twice; a null sequence throws here.
            var reasonList = reasonsToBet as IList<string> ?? reasonsToBet.ToList();
            var itemsCount = reasonList.Count();
            var reasonStringBuilder = new StringBuilder();
            foreach (var reason in reasonList)
            {
                reasonStringBuilder.Append(FormatReasonsTobet(reason));
                counter++;
                // Adds <br> only between items, so three reasons give two separators and an empty
                // list gives an empty string.
                if (counter != itemsCount)
                {
                    reasonStringBuilder.Append("<br>");
                }
            }
            return reasonStringBuilder.ToString();
        }

        private string FormatReasonsTobet(string reasonsToBet)
        {
            var colorRed = Application.Context.GetString(Resource.String.brandColorString);

            // Only the literal lowercase <b> and </b> are matched, so "a <b>x</b>" becomes "a
            // <b><FONT color=...>x</FONT></b>" and tags in other cases are left untouched.
            return reasonsToBet.Replace("<b>", "<b><FONT color=\"" + colorRed + "\">")
                .Replace("</b>", "</FONT></b>");
        }
    }
}
