using Android.Views;

namespace Sport.AppAndroid.Core.Views
{
    /// <summary>
    /// An activity that may show a view above its content; null when none is shown.
    /// </summary>
    public interface IActivityWithTopView
    {
        View GetTopView();
    }
}
