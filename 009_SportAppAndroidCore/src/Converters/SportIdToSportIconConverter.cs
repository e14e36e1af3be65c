/*
 * Looks up a drawable named by appending the sport id, e.g. 3 gives sport_sport_list_icon3.
 * GetIdentifier returns 0 when no such drawable exists.
 */
using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;

namespace Sport.AppAndroid.Core.Converters {
	public class SportIdToSportIconConverter : MvxValueConverter<int, int> {
		protected override int Convert(int value, Type targetType, object parameter, CultureInfo culture) {
			var resId = global::Android.App.Application.Context.Resources.GetIdentifier(
				"sport_sport_list_icon" + value, "drawable",
				global::Android.App.Application.Context.PackageName);
			return resId;
		}
	}
}
