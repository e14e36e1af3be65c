/*
 * Footer view-model contract exposing commands to open links and disclaimers, a reverse command, a
 * load flag, and observable collections of icon, link and disclaimer items whose element types are
 * nested in FooterViewModel.
 */
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.MvvmCross.ViewModels;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Global.Core.ViewModels
{
    public interface IFooterViewModel : IMvxViewModel
    {
        ICommand OpenLinkCommand { get; }

        ICommand OpenDisclamerCommand { get; }

        IReverseCommand UpdatedReverseCommand { get; }

        bool IsLoaded { get; }

        ObservableCollection<FooterViewModel.FooterIconViewModel> Icons { get; }

        ObservableCollection<FooterViewModel.FooterLinkViewModel> Links { get; }

        ObservableCollection<FooterViewModel.FooterDisclamerViewModel> Disclaimers { get; }
    }
}
