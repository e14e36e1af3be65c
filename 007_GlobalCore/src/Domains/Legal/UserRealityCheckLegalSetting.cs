/*
 * Holds the reality-check options: whether the check is enabled, popup display, cooldown and last
 * login.
 */
using System;

namespace Global.Core.Domains.Legal
{
	public class UserRealityCheckLegalSetting
	{
		public bool IsEnabled { get; set; }
		public bool ShowPopup { get; set; }
		public int? CooldownTime { get; set; }
		public DateTime? LastLoginDate { get; set; }
	}
}
