/*
 * Caches the remaining cash-out TextView found under a seek bar's parent.
 */
using Android.Widget;

namespace Sport.AppAndroid.Core.Adapters
{
    public class SeekbarParentContentHolder
    {
        public TextView RemainingCashOutView;
    }
}
