/*
 * Wraps the list of sports, starting empty; the setter replaces the whole collection rather than
 * its contents.
 */
using System.Collections.ObjectModel;

namespace Sport.Apps.Core.Vm
{
    public class AppSportsVm
    {
        public ObservableCollection<AppSportVm> Sports
        {
            get { return _sports; }
            set { _sports = value; }
        }

        private ObservableCollection<AppSportVm> _sports = new ObservableCollection<AppSportVm>();
    }
}
