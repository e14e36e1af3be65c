using MvvmCross.Plugins.DownloadCache;

namespace Global.Core.Infrastructure.Mvvm
{
    /// <summary>
    /// The app's image helper; ImageState is what an image view shows for its source: the default
    /// image, the error image, or the downloaded one.
    /// </summary>
    public class MyMvxDynamicImageHelper<T> : IMvxImageHelper<T>
    {
        public enum ImageState
        {
            DefaultShown,
            ErrorShown,
            HttpImageShown
        }
    }
}
