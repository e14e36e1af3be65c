/*
 * Wraps a tax-on-winnings configuration and computes the tax due on a bet's winnings. The tax is
 * zero when the configuration is inactive, the winnings are zero, or the bet qualifies as tax
 * free; otherwise each bracket in TaxInfos is applied in turn.
 */
using System.Collections.Generic;
using System.Linq;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Infrastructure
{
    public class SportTaxContext
    {
        private readonly TaxOnWinningResult _taxConfiguration;

        public bool IsActive
        {
            get
            {
                return _taxConfiguration.IsActive;
            }
        }

        public static SportTaxContext NoTaxContext = new SportTaxContext(new TaxOnWinningResult());

        public SportTaxContext(TaxOnWinningResult result)
        {
            _taxConfiguration = result;
        }

        public bool IsTaxFreeEnabled()
        {
            return _taxConfiguration.IsTaxFree
                && _taxConfiguration.MinimumOdds > 0
                && _taxConfiguration.MinimumSelections > 0;
        }

        public string Tooltip
        {
            get { return _taxConfiguration.Tooltip; }
        }

        public double MinimumOdds
        {
            get { return _taxConfiguration.MinimumOdds; }
        }

        public int MinimumSelections
        {
            get { return _taxConfiguration.MinimumSelections; }
        }

        private bool IsTaxFreeBet(IEnumerable<decimal> odds, bool isSystemOrMultipleBet)
        {
            // Odds are enumerated only when tax-free is enabled and the bet is a system or
            // multiple bet. Example: with minimum odds 1.5 and 3 selections, odds 1.2, 1.6, 1.8
            // and 2.0 give 3 qualifying selections, so the bet is tax free.
            return IsTaxFreeEnabled() && isSystemOrMultipleBet && odds.Count(o => o >= (decimal)_taxConfiguration.MinimumOdds) >= _taxConfiguration.MinimumSelections;
        }

        public decimal ComputeTax(bool isSystemOrMultipleBet, decimal winningsAmount, IEnumerable<decimal> odds)
        {
            if (!_taxConfiguration.IsActive || winningsAmount == decimal.Zero)
                return decimal.Zero;

            if (IsTaxFreeBet(odds, isSystemOrMultipleBet))
                return decimal.Zero;

            var initialAmount = winningsAmount;
            var taxAmount = default(decimal);

            // Each bracket whose limit the remaining amount exceeds takes its percentage of that
            // remaining amount, which then shrinks. For 1000 with brackets {100: 10, 500: 20}: 100
            // is taken, leaving 900, then 180, for a total of 280. The result therefore depends on
            // the order of TaxInfos.
            foreach (var taxInfo in _taxConfiguration.TaxInfos)
            {
                decimal limit = (decimal)taxInfo.Key;
                decimal percentage = (decimal)taxInfo.Value;

                if (initialAmount > limit)
                {
                    var bracketTax = (initialAmount * percentage) / 100;
                    taxAmount += bracketTax;
                    initialAmount -= bracketTax;
                }
            }

            return taxAmount;
        }
    }
}
