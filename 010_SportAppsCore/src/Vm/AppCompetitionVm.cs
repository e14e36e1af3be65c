/*
 * Carries a competition's id and name for binding, with an IsLoading flag that notifies bound
 * views whenever it is set.
 */
using Apps.Core.Infrastructure;
using Cirrious.MvvmCross.ViewModels;

namespace Sport.Apps.Core.Vm
{
    public class AppCompetitionVm : MvxNotifyPropertyChanged, IAutomationTestTagging
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        private bool _isLoading = false;

        /// <summary>
        /// Derived from Id on each read, e.g. Id 12 gives "AppCompetition.12"; the setter discards
        /// any value.
        /// </summary>
        public string AutomationTestTag
        {
            get
            {
                return "AppCompetition." + Id;
            }
            set
            {
                
            }
        }
    }
}
