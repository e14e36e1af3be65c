/*
 * Carries one selection as shown in a market grid: identity, names, grid line and column, odds as
 * text, an optional handicap and arrow flags. ReinitializeArrows clears both arrow flags; nothing
 * in this type sets them.
 */
using System;
using Apps.Core.Infrastructure;
using Sport.Apps.Core.Builders.Flat;
using Sport.Apps.Core.Enumerations;

namespace Sport.Apps.Core.Vm
{
    public class AppSelectionVm
    {
        public int Id { get; set; }

        public String Name { get; set; }

        public String DisplayName { get; set; }

        public int Line { get; set; }

        public int Column { get; set; }

        public string Odds { get; set; }

        public decimal? Handicap { get; set; }

        public bool IsSingleOnly { get; set; }

        #region Arrows

        public decimal OddsDecimalToCompare { get; set; }

        public bool IsIncrease { get; set; }

        public bool IsDecrease { get; set; }

        #endregion

        public int NbColumnsLayout { get; set; }

        #region Properties

        public bool IsVisible { get; set; }

        #endregion

        public void ReinitializeArrows()
        {
            IsDecrease = false;
            IsIncrease = false;
        }
    }
}
