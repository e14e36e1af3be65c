/*
 * Defines what a betting-slip dialog fragment exposes: the view and stake entry being edited,
 * whether a custom keyboard is showing, its view model, and the calls that create, show, set up,
 * clean up and tear down the dialog.
 */
namespace Sport.AppAndroid.Core.Views {
    using Android.App;
    using Android.OS;
    using Android.Views;
    using Android.Widget;


    using Helpers;


    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.Binding.BindingContext;
    using Cirrious.MvvmCross.Droid.FullFragging.Fragments;
    using Cirrious.MvvmCross.Droid.Support.V4;
    using Cirrious.MvvmCross.ViewModels;
    using global::Apps.Core.Infrastructure;
    using Apps.Core.Vm;
    using Apps.Core.ViewModels;
    using Apps.Core.ViewModels.Stake;

    public interface ISportBettingSlipDialogFragmentBase {
        #region Fields (4)

        View CurrentView { get; set; }
        /// <summary>
        /// Write-only, so implementers are handed the stake field being edited but offer no getter
        /// for it.
        /// </summary>
        EditText CurrentEditStake { set; }
        int PositionCurrentStake { get; set; }
        int CurrentStakeFrameId { get; set; }
        StakeViewModel CurrentStakeViewModel { get; set; }
        bool OneOfTheCustomKeyboardIsDisplayed { get; set; }

        #endregion Fields

        #region Properties (1)

        IMvxViewModel ViewModel { get; set; }

        #endregion Properties

        #region Methods (9)

        // Public Methods (7) 

        Dialog OnCreateDialog(Bundle savedState);
        void OnDestroyView();
        void FullInit();
        void CleanAll();
        /// <summary>
        /// Receives the touched stake field together with a frame id and a selection position.
        /// </summary>
        void HandleEditStakeTouch(EditText editTextBox, int frameId, int selectionPosition);
        void ShowStakeKeyboard();
        void HideAllKeyboards();
        void Show(FragmentManager fragmentManager, string bettingSlipDialogTagName);

        #endregion Methods


    }
}
