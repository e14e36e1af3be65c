/*
 * Exposes a replaceable, mutable list of AppFlatLine rows.
 */
using System.Collections.Generic;

namespace Sport.Apps.Core.Vm.Live
{
	public interface IFlatObject
	{
		List<AppFlatLine> FlatLines { get; set; }
	}
}
