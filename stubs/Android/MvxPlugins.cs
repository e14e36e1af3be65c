// Part of the stand-in for MvvmCross's Android part: the Android side of the plugins (MvvmCross.Plugins.*.Droid),
// each a class named Plugin that the plugin manager loads when the plugin's PluginLoader is asked for it.
// File: a file store rooted in the app's files folder (Context.DataDirectory/files). Email, WebBrowser and
// PictureChooser: intents handed to the host (ActivityHost keeps those no activity of the app handles in
// ExternalIntents); a picture comes back when the device calls MvxPictureChooserTask.Deliver. DownloadCache: local
// images (files, or "res:name" drawables) and the download cache.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.CrossCore.Plugins;
using MvvmCross.Plugins.DownloadCache;
using MvvmCross.Plugins.Email;
using MvvmCross.Plugins.File;
using MvvmCross.Plugins.PictureChooser;
using MvvmCross.Plugins.WebBrowser;

namespace MvvmCross.Plugins.File.Droid
{
    public class Plugin : IMvxPlugin
    {
        public void Load() { Mvx.RegisterSingleton<IMvxFileStore>(new MvxFileStore(System.IO.Path.Combine(Context.DataDirectory, "files"))); }
    }
}

namespace MvvmCross.Plugins.Email.Droid
{
    public class Plugin : IMvxPlugin
    {
        public void Load() { Mvx.RegisterSingleton<IMvxComposeEmailTask>(new MvxComposeEmailTask()); }
    }

    /// <summary>A send intent with the address, copy, subject and body, in a chooser titled dialogTitle.</summary>
    public class MvxComposeEmailTask : IMvxComposeEmailTask
    {
        public void ComposeEmail(string to, string cc = null, string subject = null, string body = null, bool isHtml = false, string dialogTitle = null)
        {
            var intent = new Intent(Intent.ActionSend).SetType(isHtml ? "text/html" : "message/rfc822");
            if (to != null) intent.PutExtra(Intent.ExtraEmail, new[] { to });
            if (cc != null) intent.PutExtra(Intent.ExtraCc, new[] { cc });
            if (subject != null) intent.PutExtra(Intent.ExtraSubject, subject);
            if (body != null) intent.PutExtra(Intent.ExtraText, body);
            MvxIntents.Start(Intent.CreateChooser(intent, dialogTitle ?? string.Empty));
        }
    }

    internal static class MvxIntents
    {
        public static void Start(Intent intent)
        {
            var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            if (activity != null) activity.StartActivity(intent);
            else Application.Context.StartActivity(intent.AddFlags(ActivityFlags.NewTask));
        }
    }
}

namespace MvvmCross.Plugins.WebBrowser.Droid
{
    public class Plugin : IMvxPlugin
    {
        public void Load() { Mvx.RegisterSingleton<IMvxWebBrowserTask>(new MvxWebBrowserTask()); }
    }

    public class MvxWebBrowserTask : IMvxWebBrowserTask
    {
        public void ShowWebPage(string url)
        {
            MvvmCross.Plugins.Email.Droid.MvxIntents.Start(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
        }
    }
}

namespace MvvmCross.Plugins.PictureChooser.Droid
{
    public class Plugin : IMvxPlugin
    {
        public void Load() { Mvx.RegisterSingleton<IMvxPictureChooserTask>(new MvxPictureChooserTask()); }
    }

    /// <summary>
    /// Asks the host for a picture (camera or gallery intent). The picture arrives through Deliver (a null stream
    /// means the user gave up), which calls the waiting callbacks once; the camera or gallery is then closed.
    /// </summary>
    public class MvxPictureChooserTask : IMvxPictureChooserTask
    {
        private Action<Stream> _pictureAvailable;
        private Action _assumeCancelled;
        private Intent _intent;

        /// <summary>The camera or gallery is open for the app, waiting for a picture.</summary>
        public bool IsWaiting => _intent != null;

        public void ChoosePictureFromLibrary(int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled)
        {
            Ask(new Intent("android.intent.action.GET_CONTENT").SetType("image/*"), pictureAvailable, assumeCancelled);
        }

        public void TakePicture(int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled)
        {
            Ask(new Intent("android.media.action.IMAGE_CAPTURE"), pictureAvailable, assumeCancelled);
        }

        private void Ask(Intent intent, Action<Stream> pictureAvailable, Action assumeCancelled)
        {
            _pictureAvailable = pictureAvailable;
            _assumeCancelled = assumeCancelled;
            _intent = intent;
            MvvmCross.Plugins.Email.Droid.MvxIntents.Start(intent);
        }

        public void Deliver(Stream picture)
        {
            var available = _pictureAvailable;
            var cancelled = _assumeCancelled;
            if (_intent != null) ActivityHost.Current.Returned(_intent);
            _pictureAvailable = null;
            _assumeCancelled = null;
            _intent = null;
            if (picture == null) cancelled?.Invoke();
            else available?.Invoke(picture);
        }
    }
}

namespace MvvmCross.Plugins.DownloadCache.Droid
{
    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            var config = MvxDownloadCacheConfiguration.Default;
            Mvx.RegisterSingleton<IMvxLocalFileImageLoader<Bitmap>>(new MvxAndroidLocalFileImageLoader());
            Mvx.RegisterSingleton<IMvxFileDownloadCache>(() => new MvxFileDownloadCache(config.CacheName, config.CacheFolderPath, config.MaxFiles, config.MaxFileAge));
        }
    }

    /// <summary>A bitmap from a drawable resource ("res:name") or from a file (a full path, or one of the file store).</summary>
    public class MvxAndroidLocalFileImageLoader : IMvxLocalFileImageLoader<Bitmap>
    {
        public Task<MvxImage<Bitmap>> Load(string localPath, bool shouldCache, int maxWidth, int maxHeight)
        {
            Bitmap bitmap;
            if (localPath.StartsWith("res:"))
            {
                var resources = Application.Context.Resources;
                var id = resources.GetIdentifier(localPath.Substring(4), "drawable", Application.Context.PackageName);
                bitmap = id == 0 ? null : (resources.GetDrawable(id) as BitmapDrawable)?.Bitmap;
            }
            else
            {
                IMvxFileStore store;
                bitmap = BitmapFactory.DecodeFile(System.IO.File.Exists(localPath) || !Mvx.TryResolve(out store) ? localPath : store.NativePath(localPath));
            }
            return Task.FromResult(new MvxImage<Bitmap>(bitmap));
        }
    }
}
