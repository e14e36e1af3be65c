/*
 * Persists the betting slip's selections as JSON in a single app-data file and reads them back.
 * Each save or load asks the factory for the file again. The data is serialized through JsonHelper
 * with SerializationSettings, using the converter registered there for the selection view-model
 * elements. A subclass may replace those settings to change the format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Apps.Core.Infrastructure;
using Apps.Core.WebApi;

using Sport.Apps.Core.Converters;
using Sport.Apps.Core.Vm;
using Sport.Common.Json;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Infrastructure
{
    public class BettingSlipStore : IBettingSlipStore
    {
        private const string FileName = "betting_slip";

        private static readonly TimeSpan TimeToLive = TimeSpan.FromDays(100);

        private readonly IAppDataFolderFileFactory _appDataFolderFileFactory;

        /// <summary>
        /// Protected and not readonly so a derived constructor can replace it after this one runs.
        /// SaveAsync and LoadAsync read it on each call, so a replacement applies to both.
        /// </summary>
        protected SerializationCustomizationSettings SerializationSettings;

        private readonly JsonHelper _jsonHelper;

        public BettingSlipStore(IAppDataFolderFileFactory appDataFolderFileFactory)
        {
            if (appDataFolderFileFactory == null)
                throw new ArgumentNullException("appDataFolderFileFactory");

            _appDataFolderFileFactory = appDataFolderFileFactory;

            SerializationSettings = new SerializationCustomizationSettings();
            SerializationSettings.AddJsonConverter(new AppSelectionBettingSlipVmJsonConverter());

            _jsonHelper = new JsonHelper();
        }

        public async Task SaveAsync(IEnumerable<IAppSelectionBettingSlipVm> selectionsToSave)
        {
            // A null sequence writes nothing, so the slip already stored stays on disk.
            if (selectionsToSave == null)
                return;

            var file = GetStoreFile();

            string serializedSelections = _jsonHelper.SerializeObject(selectionsToSave, SerializationSettings);

            await file.WriteAsync(serializedSelections);
        }

        public async Task<IEnumerable<IAppSelectionBettingSlipVm>> LoadAsync()
        {
            var file = GetStoreFile();

            var fileContent = await file.ReadAsync();
            // Empty or whitespace-only content gives an empty sequence and never reaches the
            // deserializer.
            if (string.IsNullOrWhiteSpace(fileContent))
                return Enumerable.Empty<IAppSelectionBettingSlipVm>();

            var serializedSelections = _jsonHelper.DeserializeObject<IEnumerable<IAppSelectionBettingSlipVm>>(fileContent, SerializationSettings);
            return serializedSelections;
        }

        private IAppDataFolderFile GetStoreFile()
        {
            return _appDataFolderFileFactory.Create(FileName, TimeToLive);
        }
    }
}
