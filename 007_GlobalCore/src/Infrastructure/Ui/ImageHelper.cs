/*
 * Accepts a string as an image URI only when it is non-empty, starts with "http" in any letter
 * case (so "https" also passes), and parses as an absolute System.Uri. A parse failure is reported
 * to an IErrorHandler if one can be resolved, and then yields false.
 */
using System;
using Apps.Core.Infrastructure;
using Cirrious.CrossCore;

namespace Global.Core.Infrastructure.Ui
{
    public class ImageHelper
    {
        public bool ValidateUri(string uri)
        {
            if (string.IsNullOrEmpty(uri)) return false;
            else if(!uri.StartsWith("http", StringComparison.CurrentCultureIgnoreCase)) return false;

            try
            {
                var test = new Uri(uri);
                return true;
            }
            catch (Exception exception)
            {
                IErrorHandler errorHandler;
                // TryResolve avoids throwing when no handler is registered.
                if (Mvx.TryResolve<IErrorHandler>(out errorHandler))
                {
                    errorHandler.Handle(exception);
                }

                return false;
            }
        }
    }
}
