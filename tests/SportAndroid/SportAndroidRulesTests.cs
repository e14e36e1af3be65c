/*
 * These tests check Android-side sport rules without a server. They cover the layout chosen for
 * each kind of list row, the value converters with the app's resources, and the betting slip's
 * system slider. The slider tests host a bare fragment in a started activity and build the three
 * views the slider manager looks up by id. They feed the manager a view model over a faked slip
 * service, then check the buttons, labels and the view model's index as taps, layouts and list
 * changes come in.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Cirrious.CrossCore.IoC;
using Cirrious.MvvmCross.Droid.FullFragging.Fragments;
using Sport.AppAndroid.Core;
using Sport.AppAndroid.Core.Converters;
using Sport.AppAndroid.Core.Helpers;
using Sport.AppAndroid.Core.Views;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.ViewModels;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Calendar;
using Sport.Apps.Core.Vm.Home;
using Tests.Support;
using Xunit;

namespace Tests.SportAndroid
{
    /// <summary>
    /// Which item layout each kind of sport list row gets.
    /// </summary>
    public class SportElementLayoutSelectorTests
    {
        /// <summary>
        /// Reads the layout resource id by reflection on the `Resource.Layout` field of that name.
        /// A misspelled name makes `GetField` return null, so `GetValue` throws.
        /// </summary>
        private static int Layout(string name)
        {
            return (int)typeof(Resource.Layout).GetField(name).GetValue(null);
        }

        private static int LayoutOf(AppFlatLine line)
        {
            return SportElementLayoutSelector.GetFlatTemplateId(line);
        }

        [Theory]
        [InlineData(FlatLineIdSport.MatchHeader, "sport_flat_match_header")]
        [InlineData(FlatLineIdSport.BettorLogic, "sport_flat_bettorlogic_item")]
        [InlineData(FlatLineIdSport.MarketCarousel, "sport_flat_market_triple_selection_carousel_layout")]
        [InlineData(FlatLineIdSport.PreLiveCompetitionHeader, "sport_date_competition_header_item")]
        [InlineData(FlatLineIdSport.LiveCompetitionHeader, "sport_live_flat_competition_item")]
        [InlineData(FlatLineIdSport.BetNow, "sport_flat_market_bet_now_item")]
        [InlineData(FlatLineIdSport.BetNowNoEvent, "sport_flat_market_bet_now_no_event_item")]
        [InlineData(FlatLineIdSport.SeeOutright, "sport_outrights_bet_now_item")]
        [InlineData(FlatLineIdSport.SeeMoreLive, "sport_lives_see_more_item")]
        [InlineData(FlatLineIdSport.SeeMoreBets, "sport_prelives_see_more_item")]
        [InlineData(FlatLineIdSport.CashOutNoBets, "sport_cashout_nobets_layout")]
        public void EachKindOfRowGetsItsLayout(FlatLineIdSport kind, string layout)
        {
            Assert.Equal(Layout(layout), LayoutOf(new AppFlatLine(kind)));
        }

        [Fact]
        public void TheCategoryFilterRowIsBlankWithoutCategories()
        {
            // An empty category collection makes the filter row blank. Adding one category, even
            // one built from null, switches it to the filter layout.
            var filter = new AppFlatMarketTypeCategoriesVm { AppMarketTypeCategoriesVm = new ObservableCollection<AppMarketTypeCategoryVm>() };
            Assert.Equal(Layout("sport_empty"), LayoutOf(filter));
            filter.AppMarketTypeCategoriesVm.Add(new AppMarketTypeCategoryVm(null));
            Assert.Equal(Layout("sport_flat_market_type_categories_filter_item"), LayoutOf(filter));
        }

        [Fact]
        public void CarouselAndMarketRowsFollowTheirSelections()
        {
            // A carousel with no selection gets the base layout. Setting `SelectionX1` gives the
            // one-selection layout, and then setting `SelectionX3` gives three selections, so X3
            // wins when both are set.
            var carousel = new AppFlatHomeCarousel();
            Assert.Equal(Layout("sport_home_carousel_item"), LayoutOf(carousel));
            carousel.SelectionX1 = new AppFlatSelectionX1Vm();
            Assert.Equal(Layout("sport_home_carousel_item_one_selection"), LayoutOf(carousel));
            carousel.SelectionX3 = new AppFlatSelectionX3Vm();
            Assert.Equal(Layout("sport_home_carousel_item_three_selections"), LayoutOf(carousel));

            // Two or three selections map to the x2 or x3 layouts, and one selection maps to the
            // bet-now row. Live lines use the no-event variants, for 3 and for 0 selections.
            Assert.Equal(Layout("sport_calendar_flat_x2_item"), LayoutOf(new EventMarketLine { NumOfSelections = 2 }));
            Assert.Equal(Layout("sport_calendar_flat_x3_item"), LayoutOf(new EventMarketLine { NumOfSelections = 3 }));
            Assert.Equal(Layout("sport_flat_market_bet_now_item"), LayoutOf(new EventMarketLine { NumOfSelections = 1 }));
            Assert.Equal(Layout("sport_calendar_flat_x3_no_event_item"), LayoutOf(new LiveEventMarketLine { NumOfSelections = 3 }));
            Assert.Equal(Layout("sport_flat_market_bet_now_no_event_item"), LayoutOf(new LiveEventMarketLine { NumOfSelections = 0 }));
        }

        [Fact]
        public void ARowKindWithoutLayoutThrows()
        {
            // `Assert.Throws` wants exactly `Exception`, so a derived exception type would fail
            // this test.
            Assert.Throws<Exception>(() => LayoutOf(new AppFlatLine(FlatLineIdSport.None)));
            Assert.Throws<Exception>(() => LayoutOf(new AppFlatLine(FlatLineIdSport.LiveComment)));
        }
    }

    /// <summary>
    /// The sport converters registered by CoreSetup, with the app's resources.
    /// </summary>
    public class SportConverterTests
    {
        /// <summary>
        /// Every converter is called with the target type `object`, no parameter and the invariant
        /// culture.
        /// </summary>
        private static object Convert(IMvxValueConverter converter, object value)
        {
            return converter.Convert(value, typeof(object), null, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The brand colour is read as an ARGB int so it can be compared with `ToArgb()` of a
        /// converted `Color`.
        /// </summary>
        private static int Brand
        {
            get { return Application.Context.Resources.GetColor(Resource.Color.brandColor); }
        }

        [Fact]
        public void ReasonsToBetAreJoinedByBreaksWithBoldTextInTheBrandColour()
        {
            var brand = Application.Context.GetString(Resource.String.brandColorString);
            var html = Convert(new ReasonToBetConverter(), new[] { "<b>5 wins</b> in a row", "Top scorer" });
            // Bold text gets wrapped in a `FONT` tag in the brand colour, and the reasons are
            // joined by `<br>` with no trailing break.
            Assert.Equal("<b><FONT color=\"" + brand + "\">5 wins</FONT></b> in a row<br>Top scorer", html);
            // An empty array converts to an empty string.
            Assert.Equal("", Convert(new ReasonToBetConverter(), new string[0]));
        }

        [Fact]
        public void TheSportIconIsTheDrawableNamedAfterTheSportId()
        {
            // Sport id 10 maps to the icon drawable with 10 at the end of its name, while an id
            // with no such drawable gives 0.
            Assert.Equal(Sport.AppAndroid.Evsavel.Fr.Resource.Drawable.sport_sport_list_icon10, Convert(new SportIdToSportIconConverter(), 10));
            Assert.Equal(0, Convert(new SportIdToSportIconConverter(), 987654));
        }

        [Fact]
        public void OnlyAFavouriteGetsTheSelectedStar()
        {
            Assert.Equal(Resource.Drawable.sport_favorite_selected, Convert(new BooleanToFavoriteIconConverter(), true));
            Assert.Equal(Resource.Drawable.sport_favorite_unselected, Convert(new BooleanToFavoriteIconConverter(), false));
            // Null is treated like false.
            Assert.Equal(Resource.Drawable.sport_favorite_unselected, Convert(new BooleanToFavoriteIconConverter(), null));
        }

        [Fact]
        public void CashOutButtonsAreGreyedWhileBusyAndBrandColouredOtherwise()
        {
            // True (busy) gives the fixed greys, and false gives the brand colour for the button
            // and white for the view.
            Assert.Equal(Color.Rgb(204, 204, 204).ToArgb(), ((Color)Convert(new CashOutButtonBackgroundColorConverter(), true)).ToArgb());
            Assert.Equal(Brand, ((Color)Convert(new CashOutButtonBackgroundColorConverter(), false)).ToArgb());
            Assert.Equal(Color.Rgb(217, 217, 217).ToArgb(), ((Color)Convert(new CashOutViewBackgroundColorConverter(), true)).ToArgb());
            Assert.Equal(Color.White.ToArgb(), ((Color)Convert(new CashOutViewBackgroundColorConverter(), false)).ToArgb());
        }
    }

    /// <summary>
    /// The betting slip's system slider: one button per system, the current one in the brand
    /// colour, taps and measured widths passed to the slider view model.
    /// </summary>
    [Collection("Mvx")]
    public class BettingSlipSliderManagerTests
    {
        /// <summary>
        /// This empty activity only hosts the slip fragment.
        /// </summary>
        public class SlipActivity : Activity { }

        /// <summary>
        /// `ShowsDialog` is false so the fragment can be added without a dialog, and `OnCreate` is
        /// left empty, without calling the base.
        /// </summary>
        private class SlipFragment : MvxDialogFragment
        {
            public SlipFragment() { ShowsDialog = false; }
            public override void OnCreate(Bundle savedInstanceState) { }
        }

        /// <summary>
        /// The same short name fills all three name arguments, so each label is easy to recognise.
        /// The remaining arguments are fixed.
        /// </summary>
        private static AppFullSystemCombinationVm System(string shortName)
        {
            return new AppFullSystemCombinationVm(shortName, shortName, shortName, null, 1, 1, 2, 1, 1, new List<List<int>>());
        }

        private static int ColourOf(Button button)
        {
            // This cast expects each button's background to be a `ColorDrawable`.
            return ((ColorDrawable)button.Background).Color.ToArgb();
        }

        [Fact]
        public void TheSliderShowsTheSystemsAndPassesTapsAndWidthsToItsViewModel()
        {
            // A fresh IoC container is created for each test. The `Mvx` collection stops xUnit
            // from running these tests in parallel with other tests in that collection.
            MvxSimpleIoCContainer.Initialize();
            var systems = new List<AppFullSystemCombinationVm> { System("2/3"), System("3/3"), System("Trixie") };
            var service = Fake<IBettingSlipService>.Make()
                .On("IsSliderAvailable", a => true)
                .On("GetAvailableSystemsForSlider", a => systems.ToList());
            var slider = new BettingSlipSliderViewModel(service.Object) { IsActive = true };
            var manager = new SportBettingSlipDialogSliderManager();
            LinearLayout sections = null, overlay = null;
            SeekBar seekBar = null;
            Activity activity = null;
            UiThread.Run(() => Application.Context.StartActivity(new Intent(Application.Context, typeof(SlipActivity))));
            UiThread.Run(() =>
            {
                activity = ActivityHost.Current.Top;
                var fragment = new SlipFragment();
                activity.FragmentManager.BeginTransaction().Add(fragment, "slip").Commit();
                var view = new LinearLayout(activity);
                view.AddView(sections = new LinearLayout(activity) { Id = Resource.Id.sport_bs_slider_sections_layout });
                view.AddView(overlay = new LinearLayout(activity) { Id = Resource.Id.sport_bs_slider_sections_overlay });
                view.AddView(seekBar = new SeekBar(activity) { Id = Resource.Id.sport_bs_slider_seekbar });
                // Running the looper until it is idle lets the fragment commit finish before the
                // manager is initialised against the view.
                Looper.MainLooper.RunUntilIdle();
                manager.InitAndInflateView(view, fragment, slider);
            });
            var brand = Application.Context.Resources.GetColor(Resource.Color.brandColor).ToArgb();
            var grey = Application.Context.Resources.GetColor(Resource.Color.sliderGrey).ToArgb();
            // Separators are not buttons, so only the buttons are kept here.
            var buttons = Enumerable.Range(0, sections.ChildCount).Select(sections.GetChildAt).OfType<Button>().ToList();

            // Three buttons with two separators between them, a label for each; the last system is current.
            Assert.Equal(5, sections.ChildCount);
            // All three buttons are initially grey except the last one, the current system, which
            // is in the brand colour.
            Assert.Equal(new[] { grey, grey, brand }, buttons.Select(ColourOf));
            // Overlay children without the label text view are skipped.
            Assert.Equal(new[] { "2/3", "3/3", "Trixie" }, Enumerable.Range(0, overlay.ChildCount).Select(overlay.GetChildAt)
                .Select(v => v.FindViewById<TextView>(Resource.Id.betting_slip_slider_section_overlay_text)).Where(t => t != null).Select(t => t.Text));
            Assert.Equal(833, slider.SliderBarZeroBasedIndex);

            // Tapping the first button moves the brand colour to it, changes the index and reaches
            // the service.
            UiThread.Run(() => buttons[0].PerformClick());
            Assert.Equal(new[] { brand, grey, grey }, buttons.Select(ColourOf));
            Assert.Equal(167, slider.SliderBarZeroBasedIndex);
            Assert.Contains("SetCurrentSliderSystemCombination", service.Calls);

            // Laid out, the 35 dp thumb takes a tenth of a 350 dp bar, and the thumb keeps to the first section.
            UiThread.Run(() => seekBar.Layout(0, 0, 350, 40));
            Assert.Equal(130, slider.SliderBarZeroBasedIndex);

            // Removing the last system and resyncing rebuilds the row as two buttons around one
            // separator.
            systems.RemoveAt(2);
            UiThread.Run(() => slider.SynchronizeSlider());
            Assert.Equal(3, sections.ChildCount);

            // After unsubscribing, a tap is expected to leave the first button grey.
            manager.UnsubscribeEvents();
            var first = (Button)sections.GetChildAt(0);
            UiThread.Run(() => first.PerformClick());
            Assert.Equal(grey, ColourOf(first));
            // Finishing the activity closes the host each test started.
            UiThread.Run(() => activity.Finish());
        }

        [Fact]
        public void ASingleSystemIsLaidOutWithoutASeparator()
        {
            MvxSimpleIoCContainer.Initialize();
            var service = Fake<IBettingSlipService>.Make()
                .On("IsSliderAvailable", a => true)
                .On("GetAvailableSystemsForSlider", a => new List<AppFullSystemCombinationVm> { System("Multiple") });
            var slider = new BettingSlipSliderViewModel(service.Object) { IsActive = true };
            var manager = new SportBettingSlipDialogSliderManager();
            LinearLayout sections = null;
            Activity activity = null;
            UiThread.Run(() => Application.Context.StartActivity(new Intent(Application.Context, typeof(SlipActivity))));
            UiThread.Run(() =>
            {
                activity = ActivityHost.Current.Top;
                var fragment = new SlipFragment();
                activity.FragmentManager.BeginTransaction().Add(fragment, "slip").Commit();
                var view = new LinearLayout(activity);
                view.AddView(sections = new LinearLayout(activity) { Id = Resource.Id.sport_bs_slider_sections_layout });
                view.AddView(new LinearLayout(activity) { Id = Resource.Id.sport_bs_slider_sections_overlay });
                view.AddView(new SeekBar(activity) { Id = Resource.Id.sport_bs_slider_seekbar });
                Looper.MainLooper.RunUntilIdle();
                manager.InitAndInflateView(view, fragment, slider);
            });

            // One system, so no separator: its first layout measures none and the slip stays open.
            UiThread.Run(() => sections.Layout(0, 0, 400, 40));
            Assert.Equal(1, sections.ChildCount);
            // Finishing the activity closes the host this test started.
            UiThread.Run(() => activity.Finish());
        }
    }
}
