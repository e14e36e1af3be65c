/*
 * An EditText registered under a fixed Java name that holds an integer PositionId set by its user.
 * The control itself never reads it.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Sport.AppAndroid.Core.Controls {
	[Register("Evsavel.EditTextWithPosition")]
	public class EditTextWithPosition : EditText {
		int _positionId;

		public EditTextWithPosition (Context context, IAttributeSet attrs)
			: base (context, attrs) {}

		public int PositionId {
			get { return _positionId; }
			set { _positionId = value; }
		}
	}
}
