/*
 * Wraps the crash counter kept in the global settings: callers increase or remove it, and each
 * call sends any exception to the error handler instead of throwing. CleanIfNeeded reads the
 * counter through IsFlushIsNeeded and asks the app data manager to clean all its data only when a
 * flush is needed. If reading the counter fails, the error is handled and the answer is false, so
 * no data is cleaned.
 */
using Apps.Core.Infrastructure;
using Global.Core.Infrastructure.Settings;
using System;

namespace Global.Core.Infrastructure
{
    public class CrashManagment : ICrashManagment
    {
        private readonly IGlobalSettings _globalSettings;
        private readonly IErrorHandler _errorHandler;
        private readonly IAppDataManager _appDataManager;

        public CrashManagment(IGlobalSettings globalSettings, IErrorHandler errorHandler, IAppDataManager appDataManager)
        {
            _globalSettings = globalSettings;
            _errorHandler = errorHandler;
            _appDataManager = appDataManager;
        }

        public void IncreaseCrashedFlag()
        {
            try
            {
                _globalSettings.IncreaseCrashedFlag();
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }
        public void RemoveCrashedFlag()
        {
            try
            {
                _globalSettings.RemoveCrashedFlag();
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }
        public bool IsFlushIsNeeded()
        {
            try
            {
                // Strictly greater than one: a single recorded crash (value 1) does not trigger a
                // flush, while two or more (value 2) do.
                return _globalSettings.AppCrashedFlag > 1;
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
            return false;
        }

        public void CleanIfNeeded()
        {
            if (!IsFlushIsNeeded()) return;
            _appDataManager.CleanThemAll();
        }
    }
}
