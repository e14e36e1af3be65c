/*
 * Regulation view-model contract holding a settable country list, the selected country and a
 * submit command, each replaceable by the implementation or a binding.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains.Payment;

namespace Global.Core.ViewModels.LegalAuthentication
{
    public interface IRegulationViewModel : IMvxViewModel, INavigationViewModel
    {
        ICommand RegulationSubmitCommand { get; set; }

        CountryRegulation SelectedCountry { get; set; }

        ICollection<CountryRegulation> Countries { get; set; }
    }
}
