/*
 * Base type for each line of a flattened list. It fixes the line kind at construction, which only
 * subclasses may change later, and builds a test tag from that kind and NavigationId.
 */
using Apps.Core.Infrastructure;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.ViewModels;

namespace Sport.Apps.Core.Vm
{
    public class AppFlatLine : SportBaseNotifyPropertyChanged, IAutomationTestTagging
    {
        #region Properties
        public FlatLineIdSport FlatLineIdType { get; protected set; }

        public int NavigationId { get; set; }

        #endregion

        #region Lifecycle

        public AppFlatLine(FlatLineIdSport flatLineIdType)
        {
            FlatLineIdType = flatLineIdType;
        }

        #endregion

        public int SectionPosition { get; set; }


        public string AutomationTestTag
        {
            get
            {
                // The enum prints as its name, e.g. kind MarketHeader with NavigationId 5 gives
                // "MarketHeader.5"; the setter discards any value.
                return FlatLineIdType + "." + NavigationId;
            }
            set
            {
                
            }
        }
    }
}
