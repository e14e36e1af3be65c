/*
 * Keeps the base store's file handling but replaces its serialization settings after the base
 * constructor has run. As a result, ItAppSelectionBettingSlipVmJsonConverter is used instead of
 * the base converter for every save and load.
 */
using Apps.Core.Infrastructure;

using Sport.Apps.Core.Converters;
using Sport.Common.Json;

namespace Sport.Apps.Core.Infrastructure
{
    public class ItBettingSlipStore : BettingSlipStore
    {
        public ItBettingSlipStore(IAppDataFolderFileFactory appDataFolderFileFactory)
            : base(appDataFolderFileFactory)
        {
            SerializationSettings = new SerializationCustomizationSettings();
            SerializationSettings.AddJsonConverter(new ItAppSelectionBettingSlipVmJsonConverter());
        }
    }
}
