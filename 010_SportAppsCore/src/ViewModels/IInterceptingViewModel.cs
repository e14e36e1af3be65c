/*
 * Maps string keys to asynchronous functions producing strings; the whole dictionary can be
 * replaced.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Sport.Apps.Core.ViewModels
{
	public interface IInterceptingViewModel
	{
		Dictionary<string, Func<Task<string>>> InterceptMatchers { get; set; }
	}
}
