/*
 * Wraps a collection of selections. It starts empty so readers get a collection until the setter
 * replaces it.
 */
using System.Collections.ObjectModel;

namespace Sport.Apps.Core.Vm
{
    public class AppSelectionsVms
    {
        public ObservableCollection<AppSelectionVm> AppSelectionsVm
        {
            get { return _selectionVms; }
            set { _selectionVms = value; }
        }

        private ObservableCollection<AppSelectionVm> _selectionVms = new ObservableCollection<AppSelectionVm>();
    }
}
