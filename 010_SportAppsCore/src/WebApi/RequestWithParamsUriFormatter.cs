/*
 * Fills the relative URI's placeholders with string.Format, so "lives/{0}" with 7 becomes
 * "lives/7"; at least one parameter is required.
 */
using Apps.Core.WebApi;
using System;

namespace Sport.Apps.Core.WebApi
{
    public class RequestWithParamsUriFormatter : BaseUriFormatter, IUriFormatter
    {
        public override string FormatRelativeUri(string relativeUri, params object[] parameters)
        {
            if (parameters == null || parameters.Length <= 0)
            {
                throw new ArgumentException("request needs an id", "parameters");
            }

            return string.Format(relativeUri, parameters);
        }
    }
}
