/*
 * A sample fragment that shows a card labelled with its position.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;

namespace Sample
{
	public class SuperAwesomeCardFragment : Fragment
	{
		private int position;

		/// <summary>
		/// The position is stored in the Arguments bundle, so OnCreate can read it back again when
		/// the fragment is recreated.
		/// </summary>
		public static SuperAwesomeCardFragment NewInstance(int position)
		{
			var f = new SuperAwesomeCardFragment();

			Bundle b = new Bundle();
			b.PutInt("position", position);
			f.Arguments = b;

			return f;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			position = Arguments.GetInt("position");
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Sport.AppAndroid.Core.Resource.Layout.fragment_card, container, false);
			var tvLabel = view.FindViewById<TextView>(Sport.AppAndroid.Core.Resource.Id.textView);
			tvLabel.Text = "Card: " + position;

			// Elevation goes through ViewCompat so the call is also accepted on older Android
			// versions.
			ViewCompat.SetElevation(view, 50);

			return view;
		}
	}
}
