/*
 * Splits sports into top and other lists. Both start as empty lists, so they stay non-null unless
 * a caller sets null.
 */
using System.Collections.Generic;

namespace Sport.WebApi.Model.Shared
{
	public class HomeBoxesSportFilterVm
	{
		public HomeBoxesSportFilterVm()
		{
			TopSports = new List<SportBaseVm>();
			OtherSports = new List<SportBaseVm>();
		}

		public IEnumerable<SportBaseVm> TopSports { get; set; }

		public IEnumerable<SportBaseVm> OtherSports { get; set; }
	}
}
