/*
 * Betting slip sent by the client. It holds single-selection stakes, a multiple stake, system
 * stakes and boost data. Stakes are normalised by CartStakeHelper when they are set, and IsValid
 * and TotalStake read those normalised values.
 */
using System.Linq;
using Sport.Common.Extensions;

namespace Sport.WebApi.Model
{
    public class BettingSlipVm
    {
        public bool IsLive { get; set; }

        ///<summary>
        ///Stake applied to the whole combination of selections
        ///</summary>
        public SelectionInBs[] Selections { get; set; }

        /// <summary>
        /// Backing store for MultipleStake, so the value the getter returns is the adjusted one.
        /// </summary>
        private decimal _multipleStake { get; set; }

        public decimal MultipleStake {
            get { return _multipleStake; }
            // The stored value is what AdjustStake returns, which may differ from the value
            // assigned.
            set { _multipleStake = CartStakeHelper.AdjustStake(value); }
        }

        private decimal _systemStake { get; set; }

        ///<summary>
        ///Stake applied for each selection combinations
        ///</summary>
        public decimal SystemStake
        {
            get { return _systemStake; }
            set { _systemStake = CartStakeHelper.AdjustStake(value); }
        }

        ///<summary>
        ///Number of stakes on the same combination
        ///</summary>
        public int NumberOfSystemStake { get; set; }

        public string SystemCode { get; set; }

        public string EncryptedDate { get; set; }

        public int AppliedMultipleBetBoostId { get; set; }

        public decimal MultipleBetBoostAmount { get; set; }

        public decimal MultipleBetBoostAppliedPercentage { get; set; }

        public decimal MultipleBetBoostMinPercentage { get; set; }

        public bool IsValid
        {
            get
            {
                // Needs at least one selection and a positive total stake. The null check comes
                // first, so TotalStake never runs on null Selections.
                bool valid = Selections != null && Selections.Any() && TotalStake() > decimal.Zero;
                // A multiple stake needs at least two selections.
                if (Selections != null && MultipleStake > decimal.Zero && Selections.Count() < 2) valid = false;
                // Fails only when the count is outside 3–8 and SystemCode is also empty. With 2
                // selections, a system stake of 5 and a SystemCode set, this line does not fail
                // the slip.
                if (Selections != null && SystemStake > decimal.Zero && (Selections.Count() < 3 || Selections.Count() > 8) && string.IsNullOrEmpty(SystemCode)) valid = false;

                return valid;
            }
        }

        public decimal TotalStake()
        {
            // Singles plus the multiple plus the system stake times its count. Stakes of 1 and 2,
            // a multiple of 3 and a system stake of 0.5 times 4 give 1+2+3+2 = 8.
            return Selections.Sum(s => s.Stake) + (MultipleStake) + (SystemStake * NumberOfSystemStake);
        }

        public override string ToString()
        {
            var debugString = string.Format("IsLive:{0} - MultipleStake:{1} - SystemStake:{2} - NumberOfSystemStake:{3} - SystemCode:{4} - selections", IsLive, MultipleStake, SystemStake, NumberOfSystemStake, SystemCode);

            // Appends the id, odds and stake of each selection after the header text.
            return Selections.Aggregate(debugString, (current, selectionInBse) => string.Format("{0} - id:{1} - odds:{2} - stake:{3}", current, selectionInBse.Id, selectionInBse.Odds, selectionInBse.Stake));
        }
    }
}
