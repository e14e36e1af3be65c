namespace AppAndroid.Core.Infrastructure
{
    /// <summary>
    /// A screen that is told when the soft keyboard opens, with the keyboard height in pixels.
    /// </summary>
    public interface IReactToSoftKeyboardView
    {
        void OnSoftKeyboardAppearing(int keyboardHeight);
    }
}
