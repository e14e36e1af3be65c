/*
 * Recap step that the user passes only by ticking an acceptance box. The checked state alone
 * drives both IsValid and CanValidate, each toggle notifies the recap through OnChange, and on
 * submission the state is copied into the validation model as a response object. A command opens
 * the contract text view.
 */
namespace Global.Core.ViewModels.Auth.Recap
{
    using Cirrious.MvvmCross.ViewModels;
    using Global.Core.Domains.Auth.Recap;
    using Global.Core.ViewModels.SideMenu.Other;

    public class ContractAcceptanceRecapItemViewModel : RecapValidatableViewModel
    {
        private bool _acceptChecked;
        public ContractAcceptanceRecapItemViewModel(ContractAcceptanceRecapItem item)
        {
            // Starts unchecked, so the item is invalid until the user accepts.
            this._acceptChecked = false;
            this.OpenLinkCommand = new MvxCommand(this.OpenLink);
            // The constructor copies only AcceptLabel from the item; the other two labels stay
            // null until assigned.
            this.AcceptLabel = item.AcceptLabel;
        }

        public string AcceptLabel { get; set; }
        public string NotAcceptLabel { get; set; }
        public string NotAcceptTip { get; set; }
        public bool AcceptChecked
        {
            get { return this._acceptChecked; }
            set
            {
                this.SetProperty(ref this._acceptChecked, value);
                // Called on every assignment, even when SetProperty finds the value unchanged.
                this.OnChange(null, null);
            }
        }
       
        public override bool IsValid
        {
            get
            {
                return this.AcceptChecked;
            }
        }

        public override bool CanValidate
        {
            get
            {
                return this.AcceptChecked;
            }
        }


        public override System.Collections.Generic.IEnumerable<string> Errors
        {
            get
            {
                return null;
            }
        }

        public IMvxCommand OpenLinkCommand { get; private set; }
        
        private void OpenLink()
        {
            this.ShowViewModel<ContractAcceptanceTextViewModel>();
        }

        public override void EnrichValidationObject(ValidateModel data)
        {
            // The backing field holds the same value as AcceptChecked.
            data.ContractAcceptanceRecapItem = new ContractAcceptanceRecapItemResponse()
                                                   {
                                                       Accepted = this._acceptChecked
                                                   };
        }
    }
}
