/*
 * Recap stake kinds: simple, multi and system, with None as the default value.
 */
namespace Sport.Apps.Core.Vm
{
	public enum AppRecapStakeVmType
	{
		None,
		Simple,
		Multi,
		System
	}
}
