/*
 * Passes a ViewPager's page selections on to the activity and ignores scroll events.
 */
using Android.Support.V4.View;
using Sport.AppAndroid.Core.Fragments;

namespace Sport.AppAndroid.Core
{
	internal class MyPageChangeListener : Java.Lang.Object, ViewPager.IOnPageChangeListener
	{
		private SportHeaderFooterActivity _activity;
		public MyPageChangeListener(SportHeaderFooterActivity activity)
		{
			_activity = activity;
		}

		public void OnPageScrollStateChanged(int state)
		{
		}

		public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
		{

		}

		public void OnPageSelected(int position)
		{
			_activity?.OnPageSelected(position);
		}

		/// <summary>
		/// Drops the activity reference, after which selections are ignored.
		/// </summary>
		public void CleanUp()
		{
			_activity = null;
		}
	}
}
