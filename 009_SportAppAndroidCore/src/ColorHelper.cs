/*
 * Turns a color string into an Android Color, returning DefaultColor (red unless reassigned) when
 * the string is null, empty or fails to parse.
 */
using Android.Graphics;

namespace Sport.AppAndroid.Core
{
	public static class ColorHelper
	{
		public static Color DefaultColor = Color.Red;

		public static Color GetColorFromString(string colorString)
		{
			if (string.IsNullOrEmpty(colorString))
			{
				return DefaultColor;
			}

			Color colorToReturn;

			try
			{
				colorToReturn = Color.ParseColor(colorString);
			}
			catch
			{
				colorToReturn = DefaultColor;
			}

			return colorToReturn;
		}
	}
}
