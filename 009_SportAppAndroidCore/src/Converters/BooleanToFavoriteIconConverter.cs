/*
 * Maps true to the selected favourite drawable, and false or null to the unselected one.
 */
using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;

namespace Sport.AppAndroid.Core.Converters {
	public class BooleanToFavoriteIconConverter : MvxValueConverter<bool?, int> {
		protected override int Convert(bool? value, Type targetType, object parameter, CultureInfo culture) {
			return value.HasValue && value.Value ? Resource.Drawable.sport_favorite_selected : Resource.Drawable.sport_favorite_unselected;
		}
	}
}
