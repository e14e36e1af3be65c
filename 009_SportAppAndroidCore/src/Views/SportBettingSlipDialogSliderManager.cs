/*
 * Drives a betting slip slider view: a SeekBar with range 0 to 1000 sits under a row of section
 * buttons and a matching overlay row that shows each section's short name. InitAndInflateView must
 * run first; it stores the view, fragment and slider view model, wires events and builds both
 * rows. Section buttons forward clicks to the view model and recolor themselves when their
 * section's IsCurrent changes, while a change of the view model's Sections rebuilds both rows.
 * After the first layout pass the separator and thumb widths are converted to the 0 to 1000 scale
 * and handed to the view model, and releasing the thumb notifies it too. The owner calls
 * UnsubscribeEvents to detach everything.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Droid.FullFragging.Fragments;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.ViewModels;
using Color = Android.Graphics.Color;
using ICommand = System.Windows.Input.ICommand;

namespace Sport.AppAndroid.Core.Views
{
    public class SportBettingSlipDialogSliderManager
    {
        private View _view;
        private BettingSlipSliderViewModel _sliderViewModel;
        /// <summary>
        /// Layout weight given to each section button and overlay cell, 1 divided by the section
        /// count read in InitAndInflateView; with 4 sections each cell gets 0.25 of the row.
        /// </summary>
        private float _sectionButtonWeight;
        private MvxDialogFragment _fragment;
        private SeekBar _seekBar;
        private LinearLayout _sectionsLayout;
        /// <summary>
        /// Track the click handlers attached to section buttons and the PropertyChanged handlers
        /// attached to section view models, so each rebuild and UnsubscribeEvents can detach them
        /// as a group.
        /// </summary>
        private readonly EventHandlerSubscriptionManager<Button, EventHandler> _buttonClickEventHandlerSubscriptionManager;
        private readonly EventHandlerSubscriptionManager<BettingSlipSliderSectionViewModel, PropertyChangedEventHandler> _sectionPropertyChangedEventHandlerSubscriptionManager;

        public SportBettingSlipDialogSliderManager()
        {
            // Each manager is given how to attach and detach its handler type on its source type;
            // this class itself only calls Subscribe and UnsubscribeAllEvents on them.
            _buttonClickEventHandlerSubscriptionManager = new EventHandlerSubscriptionManager<Button, EventHandler>(
                (button, handler) => { button.Click += handler; },
                (button, handler) => { button.Click -= handler; });
            _sectionPropertyChangedEventHandlerSubscriptionManager = new EventHandlerSubscriptionManager<BettingSlipSliderSectionViewModel, PropertyChangedEventHandler>(
                (sectionViewModel, handler) => { sectionViewModel.PropertyChanged += handler; },
                (sectionViewModel, handler) => { sectionViewModel.PropertyChanged -= handler; });
        }

        public void InitAndInflateView(View bettingSlipView, MvxDialogFragment bettingSlipFragment, BettingSlipSliderViewModel sliderViewModel)
        {
            _sliderViewModel = sliderViewModel;
            _fragment = bettingSlipFragment;
            _view = bettingSlipView;
            _sectionsLayout = _view.FindViewById<LinearLayout>(Resource.Id.sport_bs_slider_sections_layout);
            _seekBar = _view.FindViewById<SeekBar>(Resource.Id.sport_bs_slider_seekbar);
            // A Max of 1000 is the same scale ConvertElementWidthToSliderBarIndexProportionalWidth
            // multiplies by, so widths handed to the view model are in seek bar units.
            _seekBar.Max = 1000;

            int sectionsCounter = _sliderViewModel.Sections.Count;
            // An empty Sections list is treated as one section so the weight never divides by
            // zero.
            _sectionButtonWeight = 1f/(sectionsCounter == 0 ? 1 : sectionsCounter);

            // Events are wired before the rows are built; the layout-change handlers fire only
            // after Android lays the views out, so the widths they read are measured sizes.
            SubscribeEvents();
            RecreateSectionsElementsInLayout();
        }

        private void SubscribeEvents()
        {
            // Subscribe to model and events
            if (_sliderViewModel != null)
            {
                // Removing before adding keeps a single subscription when InitAndInflateView runs
                // more than once on the same objects.
                _sliderViewModel.PropertyChanged -= SliderViewModelOnPropertyChanged;
                _sliderViewModel.PropertyChanged += SliderViewModelOnPropertyChanged;
            }

            _seekBar.StopTrackingTouch -= SeekBarOnStopTrackingTouch;
            _seekBar.StopTrackingTouch += SeekBarOnStopTrackingTouch;

            // Sync thumb width and layout width, necessary for async layout width changes
            _seekBar.LayoutChange -= SeekBarOnLayoutChange;
            // Both layout handlers detach themselves on their first call, so each subscription
            // made here measures once.
            _seekBar.LayoutChange += SeekBarOnLayoutChange;
            _sectionsLayout.LayoutChange -= SectionsLayoutOnLayoutChange;
            _sectionsLayout.LayoutChange += SectionsLayoutOnLayoutChange;
        }

        /// <summary>
        /// Must follow InitAndInflateView, since it dereferences the seek bar and sections layout
        /// stored there; it detaches the view-model, button, section and layout handlers this class
        /// attached.
        /// </summary>
        public void UnsubscribeEvents()
        {
            // Unsubscribe from model and events
            if (_sliderViewModel != null)
            {
                _sliderViewModel.PropertyChanged -= SliderViewModelOnPropertyChanged;
            }

            _buttonClickEventHandlerSubscriptionManager.UnsubscribeAllEvents();
            _sectionPropertyChangedEventHandlerSubscriptionManager.UnsubscribeAllEvents();

            _seekBar.StopTrackingTouch -= SeekBarOnStopTrackingTouch;
            _seekBar.LayoutChange -= SeekBarOnLayoutChange;
            _sectionsLayout.LayoutChange -= SectionsLayoutOnLayoutChange;
        }

        /// <summary>
        /// View model changed event handler, regenerates sections from scrach when there is a change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SliderViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the Sections property triggers a full rebuild; other property names
            // are ignored.
            if (e.PropertyName == "Sections")
            {
                RecreateSectionsElementsInLayout();
            }
        }

        /// <summary>
        /// Event handler that sets the color of the section button when the section becomes current or not current.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="section"></param>
        /// <param name="button"></param>
        private void SectionOnPropertyChanged(PropertyChangedEventArgs e, BettingSlipSliderSectionViewModel section, Button button)
        {
            // Only IsCurrent affects the button; the color is reread from the section itself, not
            // from the event arguments.
            if (e.PropertyName == "IsCurrent")
            {
                SetSectionButtonBackgroundColor(button, section);
            }
        }

        private void SectionButtonOnLayoutClick(BettingSlipSliderSectionViewModel section)
        {
            // Selection logic stays in the view model; any color change reaches the button through
            // the section's IsCurrent notification, not from here.
            _sliderViewModel.OnSectionButtonClick(section);
        }

        private void SectionsLayoutOnLayoutChange(object sender, View.LayoutChangeEventArgs e)
        {
            var sectionsLayout = (LinearLayout) sender;
            // Detaching first makes this a one-shot handler; later layout changes of the row are
            // not measured unless SubscribeEvents runs again.
            sectionsLayout.LayoutChange -= SectionsLayoutOnLayoutChange;

            SetViewModelSectionsSeparatorWidth(sectionsLayout);
            // Calls the same view-model method used when the thumb is released, right after the
            // new separator width has been set.
            _sliderViewModel.OnStopSliderBarTrackingTouch();
        }

        private void SeekBarOnLayoutChange(object sender, View.LayoutChangeEventArgs layoutChangeEventArgs)
        {
            var seekBar = (SeekBar) sender;
            // One-shot like the sections handler; the sender is the same seek bar, so its width is
            // the one stored in the view model.
            _seekBar.LayoutChange -= SeekBarOnLayoutChange;
            SetViewModelThumbWidth(seekBar.Width);
            _sliderViewModel.OnStopSliderBarTrackingTouch();
        }

        private void SeekBarOnStopTrackingTouch(object sender, SeekBar.StopTrackingTouchEventArgs e)
        {
            // Only the notification is passed on; no progress value is handed to the view model
            // here.
            _sliderViewModel.OnStopSliderBarTrackingTouch();
        }

        /// <summary>
        /// Regenerates sections element taking info from the sections visible in the view model.
        /// </summary>
        private void RecreateSectionsElementsInLayout()
        {
            // The overlay row is looked up on every rebuild rather than kept in a field; it
            // mirrors the sections row cell for cell.
            var sectionsOverlayLayout = _view.FindViewById<LinearLayout>(Resource.Id.sport_bs_slider_sections_overlay);

            // Clean some old stuff, necessary to avoid memory leaks
            _buttonClickEventHandlerSubscriptionManager.UnsubscribeAllEvents();
            _sectionPropertyChangedEventHandlerSubscriptionManager.UnsubscribeAllEvents();
            _sectionsLayout.RemoveAllViews();
            sectionsOverlayLayout.RemoveAllViews();

            int sectionsCounter = _sliderViewModel.Sections.Count;
            LayoutInflater inflater = _fragment.Activity.LayoutInflater;
            for (int sectionCounter = 0; sectionCounter < sectionsCounter; sectionCounter++)
            {
                var section = _sliderViewModel.Sections[sectionCounter];

                // Inflating with attachToRoot false yields the view with the parent's layout
                // params but unattached, so the weight can be applied before AddView.
                var button =
                    (Button)inflater.Inflate(
                        Resource.Layout.sport_bettingslip_slider_section_item, _sectionsLayout, false);
                // Keeps the XML width and height but sets the shared weight, so buttons split the
                // row evenly.
                button.LayoutParameters = new LinearLayout.LayoutParams(
                    button.LayoutParameters.Width, button.LayoutParameters.Height, _sectionButtonWeight);

                // A per-section closure ties the click to this section; the manager keeps it so
                // the next rebuild can remove it.
                EventHandler sectionButtonOnLayoutClickHandler = SectionButtonOnLayoutClickEventHandler(section);
                _buttonClickEventHandlerSubscriptionManager.Subscribe(button, sectionButtonOnLayoutClickHandler);
                // The initial color is set now; later changes come through the IsCurrent handler
                // subscribed next.
                SetSectionButtonBackgroundColor(button, section);

                PropertyChangedEventHandler sectionPropertyChangedEventHandler = SectionPropertyChangedEventHandler(section, button);
                _sectionPropertyChangedEventHandlerSubscriptionManager.Subscribe(section,sectionPropertyChangedEventHandler);

                _sectionsLayout.AddView(button);

                var sectionOverlay = inflater.Inflate(Resource.Layout.sport_bettingslip_slider_section_overlay_item,
                    sectionsOverlayLayout, false);
                // The overlay cell gets the same weight as its button so its text lines up above
                // the matching section.
                sectionOverlay.LayoutParameters = new LinearLayout.LayoutParams(
                    sectionOverlay.LayoutParameters.Width, sectionOverlay.LayoutParameters.Height, _sectionButtonWeight);
                sectionsOverlayLayout.AddView(sectionOverlay);

                var textView = sectionOverlay.FindViewById<TextView>(Resource.Id.betting_slip_slider_section_overlay_text);
                // Shows the short name of the section's System in the overlay cell.
                textView.Text = section.System.ShortName;

                // Separators go only between cells, so 3 sections give 2 separators in each row;
                // attachToRoot true adds them straight to the row, keeping both rows aligned.
                if (sectionCounter < sectionsCounter - 1)
                {
                    inflater.Inflate(Resource.Layout.sport_bettingslip_slider_section_separator, _sectionsLayout, true);
                    inflater.Inflate(Resource.Layout.sport_bettingslip_slider_section_overlay_separator,
                        sectionsOverlayLayout, true);
                }
            }
        }

        /// <summary>
        /// Returns an event handler that updates the section button when the section view model changes
        /// </summary>
        /// <param name="section"></param>
        /// <param name="button"></param>
        /// <returns></returns>
        private PropertyChangedEventHandler SectionPropertyChangedEventHandler(BettingSlipSliderSectionViewModel section,
            Button button)
        {
            // Captures this section and button so each section's handler recolors only its own
            // button.
            return (sender, e) => SectionOnPropertyChanged(e, section, button);
        }

        /// <summary>
        /// Returns a click event handler that passes the section to the slider view model
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        private EventHandler SectionButtonOnLayoutClickEventHandler(BettingSlipSliderSectionViewModel section)
        {
            // Captures the section so the click handler can pass it on without looking it up from
            // the clicked button.
            return (sender, e) => SectionButtonOnLayoutClick(section);
        }

        /// <summary>
        /// Sets section separator width.
        /// </summary>
        /// <param name="sectionsLayout"></param>
        private void SetViewModelSectionsSeparatorWidth(LinearLayout sectionsLayout)
        {
            // Row width is in pixels, like the separator width below, so their ratio has no unit.
            int containerWidth = sectionsLayout.Width;

            // FindViewById returns the first separator in the row; with one section none exists
            // and the width falls back to 0. Example: a 10 px separator in a 500 px row gives
            // 10/500*1000 = 20.
            var sectionSeparatorLayout = sectionsLayout.FindViewById<RelativeLayout>(Resource.Id.sport_bs_slider_separator); 
            int elementWidth = sectionSeparatorLayout != null ? sectionSeparatorLayout.Width : 0;

            decimal sliderBarIndexProportionalWidth = ConvertElementWidthToSliderBarIndexProportionalWidth(elementWidth, containerWidth);

            _sliderViewModel.SetSectionsSeparatorWidth(sliderBarIndexProportionalWidth);
        }

        /// <summary>
        /// Sets proportional width of the seekbar thumb element based on the view width.
        /// </summary>
        /// <param name="seekBarWidth"></param>
        private void SetViewModelThumbWidth(int seekBarWidth)
        {
            // Calculating element width in dp without padding which is not counted in getWidth function
            float displayDensity = _view.Context.Resources.DisplayMetrics.Density;
            // Converts pixels to dp so it can be compared with the thumb width, which is in dp;
            // for example 700 px at density 2 is 350 dp.
            float seekBarWidthInDp = seekBarWidth / displayDensity;

            // This value is defined in the xml, if it is changed in there it also needs to be modified here
            decimal thumbWidth = 35;

            // With the 350 dp example: 35/350*1000 = 100 seek bar units.
            decimal sliderBarIndexProportionalWidth = ConvertElementWidthToSliderBarIndexProportionalWidth(thumbWidth, (decimal)seekBarWidthInDp);

            _sliderViewModel.SetThumbWidth(sliderBarIndexProportionalWidth);
        }

        /// <summary>
        /// Sets the color of the background of the section
        /// </summary>
        /// <param name="button"></param>
        /// <param name="section"></param>
        private void SetSectionButtonBackgroundColor(Button button, BettingSlipSliderSectionViewModel section)
        {
            // The current section uses brandColor, every other section sliderGrey.
            int backgroundColor = section.IsCurrent ? Resource.Color.brandColor : Resource.Color.sliderGrey;
            button.SetBackgroundColor(_view.Resources.GetColor(backgroundColor));
        }

        /// <summary>
        /// Scales the element's share of the container to the seek bar's 0 to 1000 range; both
        /// widths must be in the same unit for the ratio to hold.
        /// </summary>
        private decimal ConvertElementWidthToSliderBarIndexProportionalWidth(decimal elementWidth, decimal containerWidth)
        {
            return (elementWidth/containerWidth) * 1000;
        }
    }
}
