/*
 * Details of a wagering-limit error: total amount, maximum allowed amount and frequency.
 */
namespace Sport.Apps.Core.Vm
{
    public class AppWageringLimitErrorInfoVm
    {
        public decimal TotalAmount { get; set; }

        public decimal MaxAllowedAmount { get; set; }

        public int Frequency { get; set; }
    }
}
