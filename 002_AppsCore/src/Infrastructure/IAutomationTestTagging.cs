/*
 * Holds a read-write string tag for automation tests on the implementing object.
 */
namespace Apps.Core.Infrastructure
{
    public interface IAutomationTestTagging
    {
        string AutomationTestTag { get; set; }
    }
}
