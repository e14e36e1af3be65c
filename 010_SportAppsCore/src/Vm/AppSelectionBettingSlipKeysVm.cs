/*
 * Holds three string keys for a betting slip selection, with no logic.
 */
namespace Sport.Apps.Core.Vm
{
    public class AppSelectionBettingSlipKeysVm
    {
        public string Key1 { get; set; }
        public string Key2 { get; set; }
        public string Key3 { get; set; }
    }
}
