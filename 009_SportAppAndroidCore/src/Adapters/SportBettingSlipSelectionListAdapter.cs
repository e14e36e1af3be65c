/*
 * Binds betting slip selection rows and wires each row's stake field to the dialog fragment.
 * Touching a stake field asks the fragment to handle editing for that selection's Position, unless
 * a custom keyboard is already shown for that same position. Bound fields are recorded by position
 * so that CleanAll can unsubscribe and dispose them. After CleanAll, InitEditTextDictionary must
 * run again before more rows are bound.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Sport.AppAndroid.Core.Controls;
using Sport.AppAndroid.Core.Views;
using Sport.Apps.Core.ViewModels;

namespace Sport.AppAndroid.Core.Adapters
{
    internal class SportBettingSlipSelectionListAdapter : MvxAdapter
    {
        private readonly ISportBettingSlipDialogFragmentBase _bettingSlipDialogFragment;
        /// <summary>
        /// Holds one stake field per selection Position. Every bound view is wired, and the latest
        /// view bound for a position is recorded.
        /// </summary>
        private Dictionary<int, EditTextWithPosition> _editTextWithPositions;

        public SportBettingSlipSelectionListAdapter(Context context, IMvxAndroidBindingContext bindingContext,
            ISportBettingSlipDialogFragmentBase bettingSlipDialogFragment)
        : base(context, bindingContext)
        {
            _bettingSlipDialogFragment = bettingSlipDialogFragment;
            InitEditTextDictionary();
        }

        protected override View GetBindableView(View convertView, object dataContext, int templateId)
        {
            var returnedView = base.GetBindableView(convertView, dataContext, templateId);
            var selectionBettingSlipVm = dataContext as SelectionBettingSlipViewModel;
            // Rows whose data context is not a selection view model are returned bound, but
            // without stake wiring.
            if (selectionBettingSlipVm == null) return returnedView;
            var stakeEditText = returnedView.FindViewById<EditTextWithPosition>(Resource.Id.sport_bs_stake_edit_text);
            stakeEditText.PositionId = selectionBettingSlipVm.Position;
            // Removing the handler before adding it keeps a single subscription when a recycled
            // view is bound again.
            stakeEditText.Touch -= stakeEditText_Touch;
            stakeEditText.Touch += stakeEditText_Touch;
            // A later bind for the same position replaces the earlier entry, so CleanAll only
            // reaches the latest field for each position.
            _editTextWithPositions[selectionBettingSlipVm.Position] = stakeEditText;
            return returnedView;
        }

        private void stakeEditText_Touch(object sender, View.TouchEventArgs e)
        {
            var editText = sender as EditTextWithPosition;
            if (editText == null) return;
            var position = editText.PositionId;
            // For example, if the keyboard is shown for position 2, touching field 2 forwards
            // nothing, while touching field 3 forwards position 3.
            if (!_bettingSlipDialogFragment.OneOfTheCustomKeyboardIsDisplayed ||
                _bettingSlipDialogFragment.PositionCurrentStake != position)
            {
                _bettingSlipDialogFragment.HandleEditStakeTouch(editText, -1, position);
            }
            // The touch is consumed in every case, including when nothing is forwarded, so the
            // field's own touch processing is skipped.
            e.Handled = true;
        }

        /// <summary>
        /// Unsubscribes and disposes every recorded field. Call InitEditTextDictionary before
        /// binding again.
        /// </summary>
        public void CleanAll()
        {
            foreach (var editTextWithPosition in _editTextWithPositions)
            {
                editTextWithPosition.Value.Touch -= stakeEditText_Touch;
                editTextWithPosition.Value.Dispose();
            }
            _editTextWithPositions.DisposeIfDisposable();
        }

        public void InitEditTextDictionary()
        {
            _editTextWithPositions = new Dictionary<int, EditTextWithPosition>();
        }
    }
}
