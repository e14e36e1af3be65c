/*
 * Web-view screen for ContractAcceptanceTextViewModel. All its behaviour comes from BaseWebView,
 * and the attributes tie it to its owned view model.
 */
using Android.OS;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Infrastructure.Webview;
using Global.Core.ViewModels.SideMenu.Other;

namespace Global.AppAndroid.Core.Views.SideMenu.Other
{
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(ContractAcceptanceTextViewModel))]
    public class ContractAcceptanceTextView : BaseWebView
    {

    }
}
