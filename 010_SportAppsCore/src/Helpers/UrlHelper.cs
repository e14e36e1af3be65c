/*
 * Builds a URL query string from an object's public readable properties by reflection, skipping
 * properties whose value is null. Collections other than strings expand into a repeated key for
 * each element, and a non-empty result starts with "?". Property names are written as they are.
 */
using Cirrious.CrossCore;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

namespace Sport.Apps.Core.Helpers
{
    public static class UrlHelper
    {
        public static string ToQueryString(this object obj)
        {
            if (obj == null) return string.Empty;
            var properties = from p in obj.GetType().GetProperties()
                             where p.CanRead && p.GetValue(obj, null) != null
                             select p;
            var dict = properties.ToDictionary(x => x.Name, x => x.GetValue(obj, null));


            // Strings are IEnumerable too, so they are excluded here to keep them as single
            // values.
            var enumarables = dict.Where(x => !(x.Value is string) && x.Value is IEnumerable).Select(x => x.Key).ToList();

            foreach (var enumarable in enumarables)
            {
                System.Collections.IEnumerable concreteEnumerableType = dict[enumarable] as System.Collections.IEnumerable;
                // Joining with "&Key=" lets the later "Key=" prefix complete the pairs. Example:
                // Ids = [1, 2] becomes "1&Ids=2", then "Ids=1&Ids=2"; an empty collection leaves
                // just "Ids=".
                dict[enumarable] = string.Join("&" + enumarable + "=", concreteEnumerableType.Cast<object>().Select(v => System.Uri.EscapeDataString(System.Convert.ToString(v))));
            }

            // Values are written through ToString and URL encoded.
            string result = string.Join("&", dict.Select(x => x.Key + "=" + (enumarables.Contains(x.Key) ? x.Value : System.Uri.EscapeDataString(System.Convert.ToString(x.Value)))));

            // When no readable property has a value, the result is an empty string with no "?".
            return !string.IsNullOrEmpty(result) ? '?' + result : result;
        }
    }
}
