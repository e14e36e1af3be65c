/*
 * Flat carousel line tagged with the MarketCarousel line id, keeping one selections group per
 * integer key; each group wraps an observable selection collection and can raise a change
 * notification for it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.ViewModels;

namespace Sport.Apps.Core.Vm
{
    public class AppFlatMarketCarousel : AppFlatLine
    {
        public AppFlatMarketCarousel() : base (FlatLineIdSport.MarketCarousel)
        {
        }

        public IDictionary<int,AppFlatMarketCarouselSelections> Triplet = new Dictionary<int, AppFlatMarketCarouselSelections>();
    }

    public class AppFlatMarketCarouselSelections : SportBaseNotifyPropertyChanged
    {
       public AppFlatMarketCarouselSelections(ObservableCollection<AppFlatSelectionX1Vm> selections )
        {
            Selections = selections;
        }

        public ObservableCollection<AppFlatSelectionX1Vm> Selections { get; private set; }

        public void RaiseSelectionsChanged()
        {
            // Selections has a private setter and is only assigned in the constructor, so callers
            // use this to notify bindings about it.
            RaisePropertyChanged(() => Selections);
        }
    }
}
