/*
 * Dialog fragment that shows a ticket for an IItTicketViewModel, inflated from global_ticket with
 * bindings and displayed without a title. Its view model is loaded from the request stored in the
 * fragment arguments, and a touch passed to OnTouch closes it.
 */
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels;
using Apps.Core.Infrastructure.Mvvm;
using AppAndroid.Core.Views;
using Global.Core.ViewModels.Transactions.It;
namespace Global.AppAndroid.Core.Views
{
    public class TicketView : MvxBaseDialogFragment<Global.Core.ViewModels.Transactions.It.IItTicketViewModel>, View.IOnTouchListener
    {


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.global_ticket, null);
            Dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

            return view;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            ViewModel.CloseCommand.Execute(null);
            // Returning true consumes the touch after the close command has run.
            return true;
        }

        protected override IItTicketViewModel ResolveViewModel()
        {
            var request = ExtractRequestFromArguments();
            // The view model is loaded with no saved state, and the cast throws if the loader
            // returns one that does not implement IItTicketViewModel.
            return (IItTicketViewModel)Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
        }
    

        
        
    }
}
