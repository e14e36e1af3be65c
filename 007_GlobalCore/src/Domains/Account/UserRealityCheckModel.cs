/*
 * Per-user reality-check state: winnings and losses, last login, cooldown, enabled and popup
 * flags, the last movement id, and whether the state was initialized.
 */
using System;

namespace Global.Core.Domains.Account
{
    public class UserRealityCheckModel
    {
        public double Winnings { get; set; }
        public double Losses { get; set; }
        public DateTime? LastLoginDate { get; set; }
        public int Cooldown { get; set; }
        public bool Enable { get; set; }
        public bool ShowPopup { get; set; }
        public long LastMvtId { get; set; }
        public bool Initialized { get; set; }
    }
}
