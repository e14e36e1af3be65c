/*
 * Holds one alert option for binding. Only IsActive raises a property-changed notification, on
 * every set, so bound views refresh when it toggles; Id, Code and Label change silently.
 */
using Cirrious.MvvmCross.ViewModels;

namespace Sport.Apps.Core.Vm.Alert
{
    public class AppAlertVm : MvxNotifyPropertyChanged
    {
        private bool _isActive;

        public int Id { get; set; }

        public string Code { get; set; }

        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                _isActive = value;
                RaisePropertyChanged(() => IsActive);
            }
        }

        public string Label { get; set; }
    }
}
