/*
 * Binds each row of a live statistics list, showing a translated label and two colored horizontal
 * bars, one per team, sized in dp from the statistic's percentages. The row data is read from the
 * SportLiveViewModel's Statistics list at the same position as the row, after the base MvvmCross
 * binding has run. DisplayJauge then rebuilds each bar's layout parameters and background color.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore.Converters;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.Support.RecyclerView;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Infrastructure.Converters;
using Sport.Apps.Core.ViewModels;
using Sport.Apps.Core.Vm;
using System.Globalization;
using Sport.Business.Enumerations.Translations;

namespace Sport.AppAndroid.Core.Adapters
{
    internal class SportLiveStatisticsAdapter : MvxRecyclerAdapter
    {
        private readonly Context _context;
        /// <summary>
        /// Must be a SportLiveViewModel whose Statistics list lines up with the bound items,
        /// because OnBindViewHolder casts it without checking.
        /// </summary>
        private readonly IMvxViewModel _vm;


        public SportLiveStatisticsAdapter(Context context, IMvxAndroidBindingContext bindingContext, IMvxViewModel vm) : base(bindingContext)
        {
            _context = context;
            _vm = vm;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The base binding runs first so the manual label and bar settings below are applied
            // on top of it.
            base.OnBindViewHolder(holder, position);
            View view = holder.ItemView;

            var appStatisticVm = ((SportLiveViewModel)_vm).Statistics[position];

            RelativeLayout team1ProgressLayout = view.FindViewById<RelativeLayout>(Resource.Id.sport_statistic_team_one_progress);
            View team1Progress = (team1ProgressLayout).FindViewById<View>(Resource.Id.sport_statistic_team_one_bar);
            TextView label = view.FindViewById<TextView>(Resource.Id.sport_statistic_libelle);
            // The label may hold either of two translation key enums. Each is wrapped in a
            // translation view model and translated with the default thread culture, and any other
            // value is shown through ToString.
            if (appStatisticVm.Libelle.GetType() == typeof(SportMobileTranslationKeys))
            {
                var translationViewModel = new AppSportTranslationVm((SportMobileTranslationKeys)appStatisticVm.Libelle);
                label.Text=new TranslateFromKeyConverter().Convert(translationViewModel, typeof(string), null, CultureInfo.DefaultThreadCurrentCulture).ToString();
            }
            else if (appStatisticVm.Libelle.GetType() == typeof(SportTranslationKeys))
            {
                var translationViewModel = new AppSportTranslationVm((SportTranslationKeys)appStatisticVm.Libelle);
                label.Text = new TranslateFromKeyConverter().Convert(translationViewModel, typeof(string), null, CultureInfo.DefaultThreadCurrentCulture).ToString();
            }
            else
            {
                label.Text = appStatisticVm.Libelle.ToString();
            }

            RelativeLayout team2ProgressLayout = view.FindViewById<RelativeLayout>(Resource.Id.sport_statistic_team_two_progress);
            View team2Progress = (team2ProgressLayout).FindViewById<View>(Resource.Id.sport_statistic_team_two_bar);

            // Both team colors are parsed from the statistic's RGB strings before either bar is
            // drawn.
            Color colorTeam1 = ColorHelper.GetColorFromString(appStatisticVm.ColorRgbTeam1);
            Color colorTeam2 = ColorHelper.GetColorFromString(appStatisticVm.ColorRgbTeam2);
            
            // Team one's bar is pinned to the right edge of its container and team two's to the
            // left edge.
            DisplayJauge(appStatisticVm.Team1PercentSizeDp, team1Progress, colorTeam1, isRightAlignt:true);
            DisplayJauge(appStatisticVm.Team2PercentSizeDp, team2Progress, colorTeam2, isRightAlignt:false);
        }

        private void DisplayJauge(int size, View viewjauge, Color teamColor, bool isRightAlignt)
        {
            // Width comes from the statistic in dp and height is fixed at 10dp. At a screen
            // density of 2.0, a size of 40 becomes a bar 80 by 20 pixels.
            int pixelSize = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, size, _context.Resources.DisplayMetrics);
            int height = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 10, _context.Resources.DisplayMetrics);
            // New layout params are created on each bind, so a recycled row never keeps the
            // previous statistic's width or alignment rule.
            RelativeLayout.LayoutParams jaugeLayout = new RelativeLayout.LayoutParams(pixelSize, height);
            if (isRightAlignt)
                jaugeLayout.AddRule(LayoutRules.AlignParentRight);
            else
                jaugeLayout.AddRule(LayoutRules.AlignParentLeft);

            jaugeLayout.AddRule(LayoutRules.CenterVertical);
            jaugeLayout.RightMargin = 1;
            jaugeLayout.LeftMargin = 1;
            viewjauge.LayoutParameters = jaugeLayout;
            viewjauge.Background = new ColorDrawable(teamColor);
        }
    }
}
