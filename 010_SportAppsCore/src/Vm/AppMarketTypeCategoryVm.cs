/*
 * Represents one market filter category with a label, a count and a selection flag. Its command
 * hands Code to the delegate given at construction. The two constants are the codes that
 * AppMarketsVm.ApplyFilterOnDisplayedMarkets handles apart from ordinary category codes.
 */
using Apps.Core.Infrastructure.Commands;
using Cirrious.MvvmCross.ViewModels;

namespace Sport.Apps.Core.Vm
{
    public class AppMarketTypeCategoryVm : MvxNotifyPropertyChanged
    {
        public const string AllMarketTypeCategoryCode = "All";
        public const string MultipleBoostCategoryCode = "MultipleBoost";

        private IMvxCommand _marketTypeCategoryFilter;
        private readonly ApplyMarketTypeCategoryFilterDelegate _onSelectMarketTypeCategory;
        public string Code { get; set; }

        public string Label { get; set; }

        public string Name
        {
            // Label "Goals" with Count 4 gives "Goals (4)".
            get { return Label + " (" + Count + ")"; }
        }

        public int Position { get; set; }

        public int Count { get; set; }

        public bool Selected { get; set; }

        public AppMarketTypeCategoryVm(ApplyMarketTypeCategoryFilterDelegate onSelectMarketTypeCategory)
        {
            _onSelectMarketTypeCategory = onSelectMarketTypeCategory;
        }

        #region Commands


        public IMvxCommand MarketTypeCategoryFilter
        {
            get
            {
                // Created once on the first read; the lambda reads Code when it runs, so it passes
                // the current code.
                _marketTypeCategoryFilter = _marketTypeCategoryFilter ?? new Command(() => _onSelectMarketTypeCategory(Code));
                return _marketTypeCategoryFilter;
            }
        }

        public delegate void ApplyMarketTypeCategoryFilterDelegate(string marketTypeCode);
        #endregion
    }
}
