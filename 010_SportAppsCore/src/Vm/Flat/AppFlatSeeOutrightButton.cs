/*
 * A see-outright button line. Its navigation command comes from the creator at construction and
 * cannot be replaced afterwards, so the creator alone decides what the button does.
 */
using Cirrious.MvvmCross.ViewModels;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Services;

namespace Sport.Apps.Core.Vm.Flat
{
    public class AppFlatSeeOutrightButton : AppFlatLine
    {
        public AppFlatSeeOutrightButton(IMvxCommand onNavigateToCommand)
            : base(FlatLineIdSport.SeeOutright)
        {
            OnNavigateToCommand = onNavigateToCommand;
        }
        public IMvxCommand OnNavigateToCommand { get; private set; }
    }
}
