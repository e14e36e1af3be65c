/*
 * Turns a phone number into a command that opens the dial screen for that number through a chooser
 * started from the current top activity. Failures inside the command go to the registered
 * IErrorHandler.
 */
using System;
using System.Globalization;
using Android.Content;
using Android.Net;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Cirrious.CrossCore.Droid.Platform;

namespace Global.AppAndroid.Core.Converters
{
    public class HandlePhoneConverter : MvxValueConverter<string, Command<string>>
    {
        /// <summary>
        /// The field holds only the command from the latest Convert call, because each call
        /// overwrites it.
        /// </summary>
        private Command<string> _handlePhoneCall;

        protected override Command<string> Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // For a null number no command is returned.
            _handlePhoneCall = null;
            if (value != null)
            {
                // The command ignores its own parameter and uses the number captured here.
                _handlePhoneCall = new Command<string>(param =>
                {
                    try
                    {
                        // ActionDial opens a dialer with the number filled in and does not place
                        // the call itself.
                        var callIntent = new Intent(Intent.ActionDial);
                        callIntent.SetData(Android.Net.Uri.Parse("tel:" + value));
                        // The top activity is looked up when the command runs, not when Convert
                        // runs.
                        Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity.StartActivity(Intent.CreateChooser(callIntent, null));
                    }
                    catch (Exception ex)
                    {
                        Mvx.Resolve<IErrorHandler>().Handle(ex);
                    }
                });
            }

            return _handlePhoneCall;
        }
    }
}
