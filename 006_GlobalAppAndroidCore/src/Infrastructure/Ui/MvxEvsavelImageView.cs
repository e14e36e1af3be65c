/*
 * An ImageView that loads its bitmap either from an HTTP or HTTPS URL through the MvvmCross image
 * cache or from a local file through the local file image loader. While a download runs, or when
 * no source is set, it shows a default image; when loading fails, it shows an error image. Setting
 * ImageUrl starts a load through the resolved error handler. Before showing a result, each load
 * checks that its source still equals the current URL. Changing the default or error path redraws
 * the default image, and MaxWidth and MaxHeight are passed as size limits whenever a local file is
 * loaded.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Apps.Core.Helpers;
using Apps.Core.Infrastructure;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.ResourceHelpers;
using Global.Core.Infrastructure.Mvvm;
using MvvmCross.Plugins.DownloadCache;

namespace Global.AppAndroid.Core.Infrastructure.Ui
{
    /// <summary>
    /// The registered Java name lets layouts refer to this view as Evsavel.MyImageView.
    /// </summary>
    [Register("Evsavel.MyImageView")]
    public class MvxEvsavelImageView : ImageView
    {
        public enum ImageState
        {
            DefaultShown = 0,
            ErrorShown = 1,
            HttpImageShown = 2
        }

        /// <summary>
        /// Written by NewHttpImageRequestedAsync, HttpImageErrorSeenAsync and NewImageAvailable to
        /// record which kind of image the HTTP path last put up.
        /// </summary>
        private MyMvxDynamicImageHelper<Bitmap>.ImageState _currentImageState = MyMvxDynamicImageHelper<Bitmap>.ImageState.DefaultShown;

        private string _defaultImagePath;
        private string _errorImagePath;
        private string _imageUrl;

        private IErrorHandler _errorHandler;
        private readonly SecureSemaphoreSlim _semaphore;


        public string ImageUrl
        {
            get => _imageUrl;
            set
            {
                // Assigning the URL that is already set starts no new request.
                if (_imageUrl == value)
                    return;

                _imageUrl = value;
                // Each distinct URL starts its own request. If requests overlap, only the
                // request for the current URL sets the bitmap.
                ErrorHandler.HandleAsync(() => RequestImageAsync(_imageUrl));
            }
        }

        public override void SetMaxHeight(int maxHeight)
        {
            // The limit is kept in MaxHeight because the local loader reads it when decoding
            // files; SetMaxWidth does the same for MaxWidth.
            MaxHeight = maxHeight;
            base.SetMaxHeight(maxHeight);
        }

        public override void SetMaxWidth(int maxWidth)
        {
            MaxWidth = maxWidth;
            base.SetMaxWidth(maxWidth);
        }


        /// <summary>
        /// Only this constructor chain reads layout attributes; the JNI handle constructor below
        /// only creates the semaphore and skips Init.
        /// </summary>
        public MvxEvsavelImageView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
            _semaphore = new SecureSemaphoreSlim();
            Init(context, attrs);
        }

        public MvxEvsavelImageView(Context context, IAttributeSet attrs)
            : this(context, attrs, 0)
        {
        }

        public MvxEvsavelImageView(Context context)
            : this(context, null)
        {
        }

        protected MvxEvsavelImageView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            _semaphore = new SecureSemaphoreSlim();
        }


        private void Init(Context context, IAttributeSet attrs)
        {
            var resourceHelper = MvxSingleton<IMvxAndroidBindingResource>.Instance;
            var a = context.ObtainStyledAttributes(attrs, resourceHelper.ImageViewStylableGroupId);

            var n = a.IndexCount;
            for (var i = 0; i < n; ++i)
            {
                var attr = a.GetIndex(i);
                // Only the MvvmCross source-bind attribute is used, and it is assigned through
                // ImageUrl, so a source given in the layout starts loading during construction.
                if (attr == resourceHelper.SourceBindId)
                {
                    ImageUrl = a.GetString(attr);
                }
            }

            // Recycle hands the TypedArray back to the system, so it must not be read after this.
            a.Recycle();
        }

        public bool IsDisplayed { get; set; }


        public override void SetImageBitmap(Bitmap bm)
        {
            // Nothing happens once the Java peer is gone (Handle is zero), and null, released or
            // recycled bitmaps are dropped instead of passed on.
            if (Handle != IntPtr.Zero)
            {
                if (bm == null || bm.Handle == IntPtr.Zero || bm.IsRecycled)
                {
                    return;
                }
                // A null bitmap is never applied, because the check above returns first.
                if (!bm.IsRecycled && bm.AllocationByteCount > 0 && GetByteCustom(bm) > 0)
                {
                    base.SetImageBitmap(bm);
                }
                // Any Java exception left pending by the checks or the base call is printed to the
                // log and cleared rather than left pending.
                if (Android.Runtime.JNIEnv.ExceptionOccurred() != IntPtr.Zero)
                {
                    Android.Runtime.JNIEnv.ExceptionDescribe();
                }
            }
        }

        /// <summary>
        /// Returns ByteCount, or 0 when reading it raised a managed or pending Java exception. In
        /// both failure cases the bitmap is recycled, so a 0 result also means it can no longer be
        /// drawn.
        /// </summary>
        public int GetByteCustom(Bitmap b)
        {
            try
            {
                var byteCount = b.ByteCount;
                if (Android.Runtime.JNIEnv.ExceptionOccurred() != IntPtr.Zero)
                {
                    b.Recycle();
                    Android.Runtime.JNIEnv.ExceptionDescribe();
                    return 0;
                }
                else
                    return byteCount;
            }
            catch
            {
                b.Recycle();
                return 0;
            }
        }

        public string DefaultImagePath
        {
            get => _defaultImagePath;
            set
            {
                if (_defaultImagePath == value)
                    return;

                _defaultImagePath = value;
                // Every path change redraws the default image, replacing whatever is shown,
                // including a downloaded image.
                OnImagePathChanged();
                // An empty error path is filled with the new default, so failed loads fall back to
                // the default image; an error path set explicitly is kept.
                if (string.IsNullOrEmpty(_errorImagePath))
                    ErrorImagePath = value;
            }
        }

        public string ErrorImagePath
        {
            get => _errorImagePath;
            set
            {
                if (_errorImagePath == value)
                    return;

                _errorImagePath = value;
                OnImagePathChanged();
            }
        }

        /// <summary>
        /// Resolved on first use and then cached in the field.
        /// </summary>
        private IErrorHandler ErrorHandler => _errorHandler ?? (_errorHandler = Cirrious.CrossCore.Mvx.Resolve<IErrorHandler>());

        public int MaxWidth { get; set; }

        public int MaxHeight { get; set; }

        private async Task RequestImageAsync(string imageSource)
        {
            // No source means the default image is shown, if a default path is set.
            if (string.IsNullOrEmpty(imageSource))
            {
                await ShowDefaultImage();
                return;
            }

            // The prefix test ignores case, so http and https URLs both take the cache path;
            // anything else is treated as a local file path.
            if (imageSource.ToUpper().StartsWith("HTTP"))
            {
                // The default image goes up before the download starts.
                await NewHttpImageRequestedAsync();
                var error = false;
                try
                {
                    var cache = Cirrious.CrossCore.Mvx.Resolve<IMvxImageCache<Bitmap>>();
                    if (cache == null)
                    {
                        error = true;
                    }
                    else
                    {
                        var image = await cache.RequestImage(imageSource);
                        // Results for an outdated source are dropped: if URL A and then URL B are
                        // set and A finishes last, A's image is discarded.
                        if (imageSource != _imageUrl)
                            return;

                        if (image == null)
                        {
                            await ShowErrorImage();
                        }
                        else
                            NewImageAvailable(image);
                    }
                }
                catch (Exception e)
                {

                    Apps.Core.Infrastructure.Logger.LogError(e);

                    error = true;
                }

                // The error image is shown for a missing cache or an exception, but only while
                // this request is still the current one.
                if (error && imageSource == _imageUrl)
                {
                    await HttpImageErrorSeenAsync();
                }
            }
            else
            {
                try
                {
                    var image = await ImageFromLocalFileAsync(imageSource);
                    if (imageSource != _imageUrl)
                        return;

                    if (image == null)
                    {
                        await ShowErrorImage();
                    }
                    else
                        NewImageAvailable(image);
                }
                catch(Exception e)
                {
                    // Local path failures are only logged, and unlike the HTTP path no error image
                    // is shown.
                    Apps.Core.Infrastructure.Logger.LogError(e);
                }

            }
        }

        /// <summary>
        /// async void, so callers fire the redraw without waiting for it; ShowLocalFileAsync
        /// catches its own exceptions.
        /// </summary>
        private async void OnImagePathChanged()
        {
            await ShowDefaultImage();
        }

        private Task ShowDefaultImage()
        {
            return ShowLocalFileAsync(_defaultImagePath);
        }

        private Task ShowErrorImage()
        {
            return ShowLocalFileAsync(_errorImagePath);
        }

        private async Task ShowLocalFileAsync(string filePath)
        {
            // With no path set, nothing is drawn and the current image stays.
            if (string.IsNullOrEmpty(filePath))
                return;
            try
            {
                var localImage = await ImageFromLocalFileAsync(filePath);
                this.SetImageBitmap(localImage);
            }
            catch (Exception ex)
            {
                Apps.Core.Infrastructure.Logger.LogError(ex);
            }
        }

        private async Task<Bitmap> ImageFromLocalFileAsync(string path)
        {
            Bitmap localImage = null;

            var loader = Cirrious.CrossCore.Mvx.Resolve<IMvxLocalFileImageLoader<Bitmap>>();
            // The current MaxWidth and MaxHeight are passed as size limits for the decoded image.
            var img = await loader.Load(path, false, MaxWidth, MaxHeight);
            {
                localImage = img.RawImage;
            }

            return localImage;
        }

        private Task NewHttpImageRequestedAsync()
        {
            _currentImageState = MyMvxDynamicImageHelper<Bitmap>.ImageState.DefaultShown;
            return ShowDefaultImage();
        }

        private Task HttpImageErrorSeenAsync()
        {
            _currentImageState = MyMvxDynamicImageHelper<Bitmap>.ImageState.ErrorShown;
            return ShowErrorImage();
        }

        private void NewImageAvailable(Bitmap image)
        {
            _currentImageState = MyMvxDynamicImageHelper<Bitmap>.ImageState.HttpImageShown;
            SetImageBitmap(image);
        }
    }
}
