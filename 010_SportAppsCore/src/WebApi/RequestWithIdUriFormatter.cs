/*
 * Appends the int id given as the first parameter after a slash, so "events" with 42 becomes
 * "events/42".
 */
using Apps.Core.WebApi;
using System;

namespace Sport.Apps.Core.WebApi
{
    public class RequestWithIdUriFormatter: BaseUriFormatter, IUriFormatter
    {
        public override string FormatRelativeUri(string relativeUri, params object[] parameters)
        {
           if (parameters == null ||parameters.Length <= 0)
           {
               throw new ArgumentException("request needs an id", "parameters");
           }

            var id = (int) parameters[0];
            return relativeUri + "/" + id;
        }
    }
}
