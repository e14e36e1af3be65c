/*
 * Handles a view's lifecycle by resuming or pausing the update service and starting or stopping
 * the auto-logout check. Every exception goes to the error handler rather than to the caller.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Ui;

using Global.Core.Domains;

using Global.Core.Infrastructure.Services.Update;

using System;

namespace Sport.Apps.Core.Infrastructure
{
    public class ViewLifecycleHandler : IViewLifecycleHandler
    {
        private readonly IAutoLogoutService _autoLogoutService;

        private readonly IUpdateManagementService _updateManagementService;

        private readonly IErrorHandler _errorHandler;

        public ViewLifecycleHandler(IAutoLogoutService autoLogoutService, IUpdateManagementService updateManagementService, IErrorHandler errorHandler)
        {
            _autoLogoutService = autoLogoutService;
            _updateManagementService = updateManagementService;
            _errorHandler = errorHandler;
        }

        public void OnCreate()
        {
        }

        /// <summary>
        /// This is async void, so the caller continues at the first await and cannot observe the
        /// check. If Resume throws, the check is skipped; a failure in CheckAsync is still caught
        /// here.
        /// </summary>
        public async void OnShow()
        {
            try
            {
                _updateManagementService.Resume();

                await _autoLogoutService.CheckAsync();
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }

        public void OnHide()
        {
            try
            {   
                // If Pause throws, StopCheckTimer is skipped. OnFinish only pauses updates and
                // does not touch the logout timer.
                _updateManagementService.Pause();
                _autoLogoutService.StopCheckTimer();
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }

        public void OnFinish()
        {
            try
            {
                _updateManagementService.Pause();
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }
    }
}
