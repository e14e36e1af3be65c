/*
 * Drives a RecyclerView of cash-out flat lines and appends a footer row after the items. It also
 * manages cash-out slider rows: the seek bar position, a label that shows the remaining cash-out
 * amount and follows the thumb, and swipe on/off messages sent while the slider block is touched.
 * Each seek bar is tracked through its parent view, which maps to a holder that caches the label
 * TextView. The footer view model is loaded through the view model locator the first time the
 * footer position is requested, and it is started once.
 */
using System;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.ExtensionMethods;
using Cirrious.MvvmCross.Droid.Support.RecyclerView;
using Global.Core.Helpers;
using Global.Core.ViewModels;
using Sport.AppAndroid.Core.Helpers;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Flat.CashOut;
using MvvmCross.Plugins.Messenger;
using Sport.Apps.Core.Enumerations;

namespace Sport.AppAndroid.Core.Adapters
{
    public class SportRecyclerCashoutBetAdapter : MvxRecyclerAdapter
    {
        private readonly IMessenger _messenger;
        /// <summary>
        /// Set to true in the constructor, so any non-empty list gets one extra row.
        /// </summary>
        private readonly bool _thereIsAFooter;
        private Global.Core.ViewModels.IFooterViewModel _footerVm;

        public override int ItemCount
        {
            get
            {
                // An empty source gives zero rows, so the footer never appears alone. For example,
                // 3 items give 4 rows, with the footer at position 3.
                if (ItemsSource == null || ItemsSource.Count() == 0) return 0;
                return ItemsSource.Count() + (_thereIsAFooter ? 1 : 0);
            }
        }

        public SportRecyclerCashoutBetAdapter(IMvxAndroidBindingContext bindingContext, IMessenger messenger) : base(bindingContext)
        {
            _messenger = messenger;
            _thereIsAFooter = true;
        }

        public override object GetItem(int position)
        {
            if (IsPositionFooter(position))
            {
                if (_footerVm == null)
                {
                    // Created and started only on the first footer request; later requests return
                    // the same instance.
                    _footerVm = (Global.Core.ViewModels.IFooterViewModel)Mvx.Resolve<Cirrious.MvvmCross.ViewModels.IMvxViewModelLocator>().Load(typeof(Global.Core.ViewModels.IFooterViewModel), null, null);
                    _footerVm.Start();
                }
                return _footerVm;
            }

            return ItemsSource.ElementAt(position);
        }

        public override int GetItemViewType(int position)
        {
            if (IsPositionFooter(position))
            {
                // View types are layout resource ids, both for the footer and for lines (through
                // the selector), so InflateViewForHolder can inflate viewType directly.
                return Resource.Layout.global_footer_layout;
            }
            var line = GetItem(position) as AppFlatLine;
            return SportElementLayoutSelector.GetFlatTemplateId(line);
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            return bindingContext.BindingInflate(viewType, parent, false);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder == null || position > ItemCount) return;
            var view = holder.ItemView;
            var dataContext = GetItem(position);
            ((IMvxRecyclerViewHolder) holder).DataContext = dataContext;
            // Items that are not flat lines, including the footer, keep the zero value.
            FlatLineIdSport flatLineIdType = 0;
            var appFlatLine = dataContext as AppFlatLine;
            if (appFlatLine != null)
            {
                flatLineIdType = appFlatLine.FlatLineIdType;
            }

            switch (flatLineIdType)
            {
                case FlatLineIdSport.CashOutSlider:
                    var seekbar = view.FindViewById<SeekBar>(Resource.Id.sport_cashout_slider);
                    var linearLayout = view.FindViewById<LinearLayout>(Resource.Id.sport_slider_block);

                   // The touch lambda captures the context from this bind. The layout-change
                   // lambda reads the holder's DataContext when it fires, so it sees whatever item
                   // is bound at that moment.
                   linearLayout.Touch += (sender, e) => { SliderBlockOnTouch(e, dataContext); };
                   seekbar.LayoutChange += (sender, e) => { SeekBarOnLayoutChange(sender, ((IMvxRecyclerViewHolder) holder).DataContext); };
                    seekbar.ScrollBarFadeDuration = 0;
                    seekbar.ScrollBarDefaultDelayBeforeFade = 0;
                    // this removes the handler if needed before reattaching it
                    seekbar.ProgressChanged -= OnSeekBarProgressChanged;
                    seekbar.ProgressChanged += OnSeekBarProgressChanged;
                    var parent = (View) seekbar.Parent;
                    // Dropping the cached holder for this parent makes
                    // GetSeekbarParentContentHolder look up the label again in the rebound row.
                    if(_seekbarParentContentHolderDictionary.ContainsKey(parent))
                    {
                        _seekbarParentContentHolderDictionary.Remove(parent);
                    }
                    break;
            }
        }

        private void SliderBlockOnTouch(View.TouchEventArgs args, object dataContext)
        {
            var slider = dataContext as AppFlatCashOutSlider;
            if (slider == null) return;
            // Down and Move publish a message that turns swiping off; any other action, such as Up
            // or Cancel, turns it back on.
            if (!slider.DisplayCashOutSlider) return;
            switch (args.Event.Action)
            {
                case MotionEventActions.Down:
                case MotionEventActions.Move:
                    _messenger.Publish(new SwipeActivationMessage(this, false));
                    break;
                default:
                    _messenger.Publish(new SwipeActivationMessage(this, true));
                    break;
            }
        }

        private void OnSeekBarProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            // The label text is updated first, then its position.
            SetRemainingCashOutProgress(sender);
            SetSliderRemainingCashOutPosition(sender);
        }

        private void SeekBarOnLayoutChange(object sender, object dataContext)
        {
            var seekBar = sender as SeekBar;
            if (seekBar == null) return;
            var slider = dataContext as AppFlatCashOutSlider;
            if (slider == null) return;
            var seekbarParentContentHolder = GetSeekbarParentContentHolder(seekBar);

            if (slider.DisplayStakeTooltip)
            {
                seekBar.Progress = (int)(slider.StakeAmount - 1) * 100;
            }
            // if it's totally cash out we want the progress to be the max
            // if not, it's a partial cash out
            seekBar.Progress = slider.CashOutAmount == slider.MaxCashOutAmount
                ? seekBar.Max
                : (int)((slider.CashOutAmount - 1) * 100);

            // Display text
            SetRemainingCashOutProgress(seekBar, seekbarParentContentHolder.RemainingCashOutView);

            // set location
            SetSliderRemainingCashOutPosition(seekBar, seekbarParentContentHolder.RemainingCashOutView);
        }

        /// <summary>
        /// Returns the cached holder for the seek bar's parent, or finds the label under that
        /// parent and caches a new holder.
        /// </summary>
        private SeekbarParentContentHolder GetSeekbarParentContentHolder(SeekBar seekBar)
        {
            SeekbarParentContentHolder output;
            var parent = (View)seekBar.Parent;
            if (_seekbarParentContentHolderDictionary.ContainsKey(parent))
            {
                output = _seekbarParentContentHolderDictionary[parent];
            }
            else
            {
                var layout = parent.FindViewById<TextView>(Resource.Id.sport_remaining_cashout);
                output = new SeekbarParentContentHolder { RemainingCashOutView = layout };
                _seekbarParentContentHolderDictionary[parent] = output;
            }
            return output;
        }

        private void SetSliderRemainingCashOutPosition(object sender)
        {
            var seekBar = sender as SeekBar;
            if(seekBar == null) return;
            var seekbarParentContentHolder = GetSeekbarParentContentHolder(seekBar); 
            SetSliderRemainingCashOutPosition(seekBar, seekbarParentContentHolder.RemainingCashOutView);
        }

        private void SetSliderRemainingCashOutPosition(SeekBar seekBar, TextView remainingCashOutView)
        {
            // The label is centred under the thumb: left margin = thumb left + seek bar left +
            // half the thumb width - half the label width, and top margin = thumb top + 10. For
            // example, 40 + 16 + 15 - 30 = 41.
            var leftThumb = seekBar.Thumb.Bounds.Left;
            var topThumb = seekBar.Thumb.Bounds.Top;
            var thumbWidth = seekBar.Thumb.IntrinsicWidth;
            var seekbarLeft = seekBar.Left;
            ViewGroup.MarginLayoutParams lp = new LinearLayout.LayoutParams(ViewGroup.MarginLayoutParams.WrapContent, ViewGroup.MarginLayoutParams.WrapContent);
            // A label that has not been measured yet has width 0, so MinWidth stands in for its
            // width.
            var remainingCashOutWidth = remainingCashOutView.Width == 0 ? remainingCashOutView.MinWidth : remainingCashOutView.Width;
            lp.SetMargins(leftThumb + seekbarLeft + (thumbWidth / 2) - (remainingCashOutWidth / 2), topThumb + 10, 0, 0);
            remainingCashOutView.LayoutParameters = lp;
        }

        private void SetRemainingCashOutProgress(object sender)
        {
            var seekBar = sender as SeekBar;
            if (seekBar == null) return;
            var seekbarParentContentHolder = GetSeekbarParentContentHolder(seekBar);
            SetRemainingCashOutProgress(seekBar, seekbarParentContentHolder.RemainingCashOutView);
        }

        private void SetRemainingCashOutProgress(SeekBar seekBar, TextView remainingCashOutView)
        {
            var progress = seekBar.Progress;
            var max = seekBar.Max;
            // A zero maximum leaves the label text unchanged.
            if(max == 0)
                return;
            // This reverses the (amount - 1) * 100 mapping used in SeekBarOnLayoutChange. For
            // example, progress 450 becomes (450 + 100) / 100 = 5.50, and progress 0 shows 1.
            var remainingCashOut = (progress + 100) / 100m;
            remainingCashOutView.Text = remainingCashOut.FormatAmountWithDevise();
        }

        /// <summary>
        /// Keyed by each seek bar's parent view; an entry is removed when OnBindViewHolder binds a
        /// slider row that uses that parent.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<View, SeekbarParentContentHolder> _seekbarParentContentHolderDictionary = new System.Collections.Generic.Dictionary<View, SeekbarParentContentHolder>();

        private bool IsPositionFooter(int position)
        {
            if (!_thereIsAFooter) return false;
            // When a footer exists, it always occupies the last row.
            return position == ItemCount - 1;
        }
    }
}
