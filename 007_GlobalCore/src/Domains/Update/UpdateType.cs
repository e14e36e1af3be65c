/*
 * App update categories; None is 0 and Recommended, the last member, is 3.
 */
using System.Net.Http;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Language;

namespace Global.Core.Domains.Update
{
	public enum UpdateType
	{
		None = 0,
		NotMandatory = 1,
		Mandatory = 2,
		Recommended = 3
	}
}
