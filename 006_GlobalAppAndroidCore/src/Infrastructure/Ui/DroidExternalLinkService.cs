/*
 * Opens an external URL in another app by sending a view intent through an Android chooser shown
 * over the current top activity. It returns whether the intent was actually started.
 */
using System;
using Android.Content;
using Android.Net;
using Apps.Core.Log;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using Global.Core.Helpers;
using Global.Core.Infrastructure.Ui.Html;

namespace Global.AppAndroid.Core.Infrastructure.Ui
{
    public class DroidExternalLinkService : IExternalLinkService
    {
        private readonly ILogger _logger;

        public DroidExternalLinkService(ILogger logger)
        {
            _logger = logger;
        }

        public bool Open(string url)
        {
            // Empty strings and URLs that UriHelper does not treat as external are rejected before
            // any intent is built, so no activity is touched.
            if (string.IsNullOrEmpty(url) || !UriHelper.IsExternalUri(url)) return false;

            try
            {
                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
                Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity.StartActivity(
                    Intent.CreateChooser(intent, null));
                return true;
            }
            catch (Exception exception)
            {
                _logger.LogError(exception);
            }

            return false;
        }
    }
}
