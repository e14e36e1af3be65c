/*
 * Asks a web endpoint whether a newer app version exists and stores the outcome in cross-platform
 * settings so the app can decide whether to show an update popup. CheckUpdateAsync gathers the
 * language, channel parameters, app title, version and OS version, then fetches update info,
 * reusing the previous response for two minutes when the request matches. It turns that info into
 * an UpdateResult and persists it only when it is blocking or differs from the stored one.
 * Subclasses supply the current version and the Init, Resume and Pause hooks. The check and the
 * settings read and write pass exceptions to the error handler and return false or null.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Global.Core.Domains.Update;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Settings;
using Apps.Core.Log;
using Apps.Core.WebApi;
using Apps.Core.WebApi.CacheHttpAsync;
using Plugin.Settings;
using Sport.Common.Json;

namespace Global.Core.Infrastructure.Services.Update
{
    public abstract class UpdateManagementService : IUpdateManagementService
    {
        /// <summary>
        /// An empty string stored under this key means no result.
        /// </summary>
        private const string SettingsUpdateKey = "settingsUpdateKey";
        /// <summary>
        /// Last request with its response, kept only in memory and used to skip identical requests
        /// within two minutes.
        /// </summary>
        private VersionInfoLastCheck _versionInfoLastCheck;
        private readonly JsonHelper _jsonHelper = new JsonHelper();
        protected readonly IErrorHandler ErrorHandler;
        protected readonly IDeviceInfo DeviceInfo;
        protected readonly IAppVersionService AppVersionService;
        private readonly IConfigurationService _configurationService;
        private readonly IAppSettings _appSettings;
        private readonly ILogger _logger;
        private readonly IHttpHelper _httpHelper;
        private readonly INetworkConnectionService _networkConnectionService;
        private ApplicationConfiguration _applicationConfiguration;
        /// <summary>
        /// Fetched on first use and then cached for the life of the service.
        /// </summary>
        private ApplicationConfiguration ApplicationConfiguration
        {
            get { return _applicationConfiguration ?? (_applicationConfiguration = _configurationService.GetApplicationConfiguration()); }
        }

        private HttpClientFacade _httpClientFacade;
        private HttpClientFacade HttpClientFacade
        {
            // Built on first use, so the global web API base URL is read at the first request
            // rather than at construction.
            get { return _httpClientFacade ?? (_httpClientFacade = new HttpClientFacade(_configurationService.WebApiBaseUrlGlobal, _networkConnectionService, ErrorHandler, _httpHelper, _logger)); }
        }

        protected UpdateManagementService(
            IErrorHandler errorHandler,
            IDeviceInfo deviceInfo,
            IAppVersionService appVersionService,
            IHttpHelper httpHelper,
            INetworkConnectionService networkConnectionService,
            IConfigurationService configurationService,
            IAppSettings appSettings,
            ILogger logger)
        {
            ErrorHandler = errorHandler;
            DeviceInfo = deviceInfo;
            AppVersionService = appVersionService;
            _httpHelper = httpHelper;
            _networkConnectionService = networkConnectionService;
            _configurationService = configurationService;
            _appSettings = appSettings;
            _logger = logger;
        }

        public abstract void Init();

        public abstract void Resume();

        public abstract void Pause();

        /// <summary>
        /// True only when a new result was saved. A null result, an unchanged non-blocking result
        /// or any exception gives false.
        /// </summary>
        public async Task<bool> CheckUpdateAsync()
        {
            try
            {
                string currentLanguage = _appSettings.LanguageCode;
                string updateParams = GetUpdateParam();
                string applicationName = ApplicationConfiguration.ApplicationTitle;
                Version appVersion = GetCurrentAppVersion();
                string osVersion = DeviceInfo.OSVersion;
                // The stored result is read before the request so that the new one can be compared
                // with it.
                UpdateResult currentUpdateResult = GetUpdateResult();

                var updateResult = await CheckUpdateAsync(appVersion, updateParams, applicationName, currentLanguage, osVersion).ConfigureAwait(false);
                // A blocking result is saved on every check even when unchanged, so it keeps
                // returning true.
                if (updateResult != null && (updateResult.IsBlocking || UpdateResultAreDifferent(currentUpdateResult, updateResult)))
                {
                    SaveUpdateResult(updateResult);
                    return true;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
            }
            return false;
        }

        protected abstract Version GetCurrentAppVersion();

        private string GetUpdateParam()
        {
            // Example: channel 3, universe 5, name "app" gives "channel=3,universe=5,appName=app";
            // DownloadUpdateInfo later turns the commas into query separators.
            return $"channel={ApplicationConfiguration.ChannelId},universe={ApplicationConfiguration.UniverseId},appName={ApplicationConfiguration.ApplicationName}";
        }

        public void SaveUpdateResult(UpdateResult updateResult)
        {
            try
            {
                // A null result stores an empty string, which GetUpdateResult reads back as null.
                string value = string.Empty;
                if (updateResult != null)
                {
                    value = _jsonHelper.SerializeObject(updateResult);
                }

                // Nothing is written when CrossSettings.Current is null.
                CrossSettings.Current?.AddOrUpdateValue(SettingsUpdateKey, value);
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
            }
        }

        public UpdateResult GetUpdateResult()
        {
            try
            {
                // A missing settings instance or key gives null or empty, and the method returns
                // null.
                string value = CrossSettings.Current?.GetValueOrDefault(SettingsUpdateKey, string.Empty);
                if (!string.IsNullOrEmpty(value))
                {
                    return _jsonHelper.DeserializeObject<UpdateResult>(value);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
            }
            return null;
        }

        public bool UpdatePopupHasToBeShown(UpdateResult updateResult)
        {
            // Blocking updates are always shown; others are shown at most once per local calendar
            // day, when LastShow is missing or its date is not today.
            return updateResult != null && (updateResult.IsBlocking || !updateResult.LastShow.HasValue || updateResult.LastShow.Value.Date != DateTime.Now.Date);
        }

        private bool UpdateResultAreDifferent(UpdateResult currentUpdateResult, UpdateResult updateResult)
        {
            if (currentUpdateResult == null && updateResult == null)
                return false;

            // Two nulls count as the same and a single null as different; otherwise only Url,
            // IsBlocking and Text are compared, so a change in Buttons alone does not count.
            return currentUpdateResult == null || updateResult == null || (currentUpdateResult.Url != updateResult.Url || (currentUpdateResult.IsBlocking != updateResult.IsBlocking))
                    || currentUpdateResult.Text != updateResult.Text;
        }


        private async Task<UpdateInfo> DownloadUpdateInfo(string version, string context, string lang, string osVersion)
        {
            try
            {
                // The context parameters are not part of the comparison, so a request differing
                // only in channel, universe or name reuses the cached response. A reused entry
                // keeps its original date, so the window counts from the request that reached the
                // network.
                var versionInfo = new VersionInfoLastCheck(version, lang, osVersion, DateTime.Now);
                // Si the next request is the same of the last one we returns the same result than the last one.
                if (_versionInfoLastCheck != null && !IsNewCheckNeeded(versionInfo))
                    return _versionInfoLastCheck.ResultValueStored;

                // Example: version 2.1.0, lang fr, OS 14 and context
                // "channel=3,universe=5,appName=app" give
                // "pub/update?version=2.1.0&lang=fr&osversion=14&channel=3&universe=5&appName=app".
                var uriAsString = $"pub/update?version={version}&lang={lang}&osversion={osVersion}&{context.Replace(",", "&")}";
                var result = await HttpClientFacade.GetAsync(uriAsString, System.Threading.CancellationToken.None, false).ConfigureAwait(false);
                UpdateInfo updateInfo = await _jsonHelper.DeserializeResponseAsync<UpdateInfo>(result?.HttpResponseMessage).ConfigureAwait(false); ;

                // Save the result
                versionInfo.ResultValueStored = updateInfo;
                // A null updateInfo is cached as well and reused for the next two minutes; an
                // exception leaves the previous cache untouched.
                _versionInfoLastCheck = versionInfo;

                return updateInfo;
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
            }
            return null;
        }

        private async Task<UpdateResult> CheckUpdateAsync(Version appVersion, string context, string applicationName, string lang, string osVersion)
        {
            // No request is made without a current version.
            if (appVersion == null)
                return null;

            try
            {
                var updateInfo = await DownloadUpdateInfo(appVersion.ToString(), context, lang, osVersion).ConfigureAwait(false);

                // Nothing is reported when the response lacks a current-version entry, or when the
                // update is only recommended and not an emergency.
                bool areUpdateInfoIncomplete = updateInfo?.CurrentVersion == null || (updateInfo.CurrentVersion.UpdateType == UpdateType.Recommended && !updateInfo.CurrentVersion.IsEmergency);
                if (areUpdateInfoIncomplete)
                    return null;

                // An emergency is blocking and uses the mobile site URL and emergency text;
                // otherwise the update is blocking only when mandatory and uses the last version
                // URL and update text.
                bool isBlocking = updateInfo.CurrentVersion.UpdateType == UpdateType.Mandatory || updateInfo.CurrentVersion.IsEmergency;
                string url = updateInfo.CurrentVersion.IsEmergency ? updateInfo.MobileSiteUrl : updateInfo.LastVersionUrl;
                // A result without a URL is not reported.
                if (string.IsNullOrEmpty(url))
                    return null;

                string text = updateInfo.CurrentVersion.IsEmergency ? updateInfo.CurrentVersion.TextEmergency : updateInfo.CurrentVersion.TextUpdate;
                // The placeholder is replaced by the app title; a null text stays null.
                text = text?.Replace("%application%", applicationName);

                return new UpdateResult { IsBlocking = isBlocking, Url = url, Text = text, Buttons = updateInfo.CurrentVersion.Btn };
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
            }
            return null;
        }

        private bool IsNewCheckNeeded(VersionInfoLastCheck versionInfo)
        {
            if (_versionInfoLastCheck == null)
                return true;
            // A new request is needed unless the last one was made within two minutes and had the
            // same version, language and OS version, ignoring case. Example: last check at
            // 10:00:00, so the same request at 10:01:30 reuses it and at 10:02:30 fetches again.
            return !(_versionInfoLastCheck.CheckDate >= DateTime.Now.AddMinutes(-2) && versionInfo.Equals(_versionInfoLastCheck));
        }

        #region [VersionInfoLastCheck Class]

        /// <summary>
        /// Key of the last request: equality compares version, language and OS version only, not
        /// the date or the stored result.
        /// </summary>
        private class VersionInfoLastCheck
        {
            private readonly string _version;
            private readonly string _langue;
            private readonly string _osVersion;
            public readonly DateTime CheckDate;
            public UpdateInfo ResultValueStored;

            public VersionInfoLastCheck(string version, string langue, string osVersion, DateTime checkDate)
            {
                _version = version;
                _langue = langue;
                _osVersion = osVersion;
                CheckDate = checkDate;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                if (obj == null
                    || obj.GetType() != GetType())
                    return false;
                var otherVersionInfo = (VersionInfoLastCheck)obj;
                if (!(otherVersionInfo._langue.Equals(_langue, StringComparison.OrdinalIgnoreCase)
                    && otherVersionInfo._osVersion.Equals(_osVersion, StringComparison.OrdinalIgnoreCase)
                    && otherVersionInfo._version.Equals(_version, StringComparison.OrdinalIgnoreCase)))
                    return false;
                return true;
            }
        }
        #endregion
    }
}
