/*
 * Password strength levels run from Weak at 0 to Strong at 2, so numeric order follows the order
 * of the names.
 */
using Global.Core;
using Global.Core.Domains.Language;
using Global.Core.Domains.Mailbox;
using Global.Core.Domains.SideMenu;
using Global.Core.Domains.Update;
using Global.Core.Enums;

namespace Global.Core.Enums
{
	public enum PasswordStrength
	{
		Weak = 0,
		Medium = 1,
		Strong = 2
	}
}
