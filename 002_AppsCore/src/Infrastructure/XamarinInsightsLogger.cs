/*
 * Reports exceptions to Xamarin Insights through XamarinInsightWrapper and attaches a string
 * dictionary of context. ReportExceptionToXamarinInsights fills the dictionary through a fixed
 * series of helpers: fatal flag, exception Data entries, app version, application name, token
 * presence and serialized configuration. Each helper returns early unless the MvvmCross IoC
 * singleton exists, and reports its own failures as separate events. The exception itself is
 * reported in the finally block, with the dictionary only when something was added. An outer empty
 * catch keeps reporting from throwing back to callers. Custom messages are first wrapped in a new
 * Exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.WebApi;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.IoC;
using Xamarin;

namespace Apps.Core.Infrastructure
{
    public class XamarinInsightsLogger
    {
        #region Instance

        /// <summary>
        /// Created eagerly; the Instance getter rebuilds it only if it is null.
        /// </summary>
        private static XamarinInsightsLogger _instance = new XamarinInsightsLogger();
        private static JsonHelper _jsonHelper;

        public static XamarinInsightsLogger Instance
        {
            get { return _instance ?? (_instance = new XamarinInsightsLogger()); }
        }

        private static JsonHelper JsonHelper
        {
            get { return _jsonHelper ?? (_jsonHelper = new JsonHelper()); }
        }

        #endregion

        public void ReportCustomErrorToXamarinInsights(string message)
        {
            ReportCustomErrorToXamarinInsightsInstance(message);
        }

        private void ReportCustomErrorToXamarinInsightsInstance(string message)
        {
            // The exception is never thrown, so it carries no stack trace.
            var exception = new Exception(message);
            ReportExceptionToXamarinInsights(exception);
        }

        public void ReportExceptionToXamarinInsights(Exception exception, bool isFatal = false)
        {
            var dictionary = new Dictionary<string,string>();

            try
            {
                try
                {
                    // Order matters for key collisions: a Data entry named "Version" or "Token" is
                    // overwritten by the helpers that run after it.
                    AddingFatalFlag(dictionary, isFatal);
                    AddingDataFromException(dictionary, exception);
                    AddingAppVersionData(dictionary);
                    AddingAppApplicationName(dictionary);
                    AddingCurrentToken(dictionary);
                    AddingAppConfigurationData(dictionary);
                }
                catch (Exception ex)
                {
                    // Each helper catches its own exceptions, so this only sees what escapes them.
                    XamarinInsightWrapper.Report(ex);
                }
                finally
                {
                    // When MvvmCross is not set up, every helper returns early, the dictionary
                    // stays empty, and the exception is reported without context.
                    if (dictionary.Any())
                    {
                        XamarinInsightWrapper.Report(exception, dictionary);
                    }
                    else
                    {
                        XamarinInsightWrapper.Report(exception);
                    }
                }
            }
            catch
            {
            }
        }

        private static void AddingFatalFlag(IDictionary<string, string> dictionary, bool isFatal)
        {
            try
            {
                if (!CheckMvxIsUp()) return;
                // Non-fatal reports omit the key instead of setting it to "false".
                if (!isFatal)
                    return;

                dictionary["Fatal Exception"] = "true";
            }
            catch (Exception ex)
            {
                XamarinInsightWrapper.Report(ex);
            }
        }

        private void AddingDataFromException(IDictionary<string, string> dictionary, Exception exception)
        {
            try
            {
                if (!CheckMvxIsUp()) return;
                if (exception == null || exception.Data == null)
                    return;

                // Each key is cast to string, so a non-string key throws, and the catch below
                // reports it.
                foreach (string key in exception.Data.Keys)
                {
                    // An empty key ends the whole loop (return, not continue), keeping the entries
                    // added so far.
                    if (string.IsNullOrEmpty(key))
                        return;

                    // Only non-empty string values are copied; values of other types are skipped.
                    var value = exception.Data[key] as string;
                    if (!string.IsNullOrEmpty(value))
                    {
                        dictionary[key] = value;
                    }
                }
            }
            catch (Exception ex)
            {
                XamarinInsightWrapper.Report(ex);
            }
        }

        private static void AddingAppApplicationName(IDictionary<string, string> dictionary)
        {
            try
            {
                if (!CheckMvxIsUp()) return;
                IConfigurationService configurationService;
                // This helper uses TryResolve, while the others call Resolve and rely on their
                // catch when nothing is registered.
                if (!Mvx.TryResolve(out configurationService))
                    return;
                if (configurationService == null) return;
                var configuration = configurationService.GetApplicationConfiguration();
                if (configuration == null) return;
                dictionary["ApplicationName"] = configuration.ApplicationName;
            }
            catch (Exception ex)
            {
                XamarinInsightWrapper.Report(ex);
            }
        }

        private static void AddingAppConfigurationData(IDictionary<string, string> dictionary)
        {
            try
            {
                if (!CheckMvxIsUp()) return;
                var configurationService = Mvx.Resolve<IConfigurationService>();
                if (configurationService == null) return;
                var configuration = configurationService.GetApplicationConfiguration();
                if (configuration == null) return;
                dictionary["Configuration"] = Serialize(configuration);
            }
            catch (Exception ex)
            {
                XamarinInsightWrapper.Report(ex);
            }
        }

        private static void AddingAppVersionData(IDictionary<string, string> dictionary)
        {
            try
            {
                if (!CheckMvxIsUp()) return;
                var appVersionService = Mvx.Resolve<IAppVersionService>();
                if (appVersionService == null) return;
                dictionary["Version"] = appVersionService.CommercialVersion;
                dictionary["VersionCode"] = appVersionService.CurrentVersion.ToString();
            }
            catch (Exception ex)
            {
                XamarinInsightWrapper.Report(ex);
            }
        }

        private static void AddingCurrentToken(IDictionary<string, string> dictionary)
        {
            try
            {
                if (!CheckMvxIsUp()) return;
                var tokenService = Mvx.Resolve<ITokenService>();
                if (tokenService == null) return;
                if (tokenService.Token == null) return;
                // Only whether a token value exists is recorded, never the value itself.
                dictionary["Token"] = string.IsNullOrEmpty(tokenService.Token.Value) ? "none" : "present";
            }
            catch (Exception ex)
            {
                XamarinInsightWrapper.Report(ex);
            }
        }

        private static bool CheckMvxIsUp()
        {
            try
            {
                // Any exception thrown by this check is reported, and logging treats MvvmCross as
                // not set up.
                return MvxSingleton<IMvxIoCProvider>.Instance != null;
            }
            catch (Exception ex)
            {
                XamarinInsightWrapper.Report(ex);
            }
            return false;
        }

        private static string Serialize(ApplicationConfiguration configuration)
        {
            try
            {
                if (configuration == null) return null;
                return JsonHelper.SerializeObject(configuration);
            }
            catch (Exception ex)
            {
                XamarinInsightWrapper.Report(ex);
                // The fallback text becomes the "Configuration" value, so the report still shows
                // that serialization failed.
                return "Failed to serialize the configuation : no serialised configuration";
            }
        }
    }
}
