/*
 * Turns an email address into a command that opens a mailto link through the hypertext service. A
 * null address gives no command at all.
 */
using System;
using System.Globalization;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Global.Core.Infrastructure.Ui.Html;

namespace Global.AppAndroid.Core.Converters
{
    public class HandleEmailConverter : MvxValueConverter<string, Command<string>>
    {
        private IHyperTextService _hiperTextService;

        /// <summary>
        /// The hypertext service is resolved on first use, when a command first runs, and then
        /// reused by the converter.
        /// </summary>
        private IHyperTextService HiperTextService => _hiperTextService ?? (_hiperTextService = Mvx.Resolve<IHyperTextService>());

        protected override Command<string> Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            Command<string> handleEmailCommand = null;
            if (value != null)
            {
                // The command ignores its own parameter and always uses the address captured here.
                handleEmailCommand = new Command<string>(param =>
                {
                    try
                    {
                        var mailTo = new HtmlMailTo("mailto:" + value, string.Empty);
                        HiperTextService.Open(mailTo);
                    }
                    catch (Exception ex)
                    {
                        // Failures are logged and not rethrown, so a failed open never escapes the
                        // command.
                        Logger.LogError(ex, false);
                    }
                });
            }
            return handleEmailCommand;
        }
    }
}
