/*
 * Creates view models for the framework and keeps one shared instance each of the calendar, lives,
 * home and sports view models, so later requests for them reuse the same object. Load gets the
 * instance through GetViewModel and then initializes it, and any other type goes to the base
 * locator. A failure in either phase is logged and rethrown, wrapped with the type name.
 */
using Apps.Core.Infrastructure;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Infrastructure.Mvvm;
using Sport.Apps.Core.ViewModels;
using System;
using Cirrious.CrossCore;

namespace Sport.Apps.Core.Infrastructure.Mvvm
{
    public class ViewModelLocator : Global.Core.Infrastructure.Mvvm.ViewModelLocator
    {
        /// <summary>
        /// Construction and initialization sit in separate try blocks so the wrapped message tells
        /// which phase failed. Cached view models come back from GetViewModel, so a second Load of
        /// one of them runs the init methods and Start again on the same instance.
        /// </summary>
        public override IMvxViewModel Load(Type viewModelType, IMvxBundle parameterValues, IMvxBundle savedState)
        {
            IMvxViewModel viewModel;
            try
            {
                viewModel = GetViewModel(viewModelType);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                throw ex.MvxWrap("Problem creating viewModel of type {0}", viewModelType.Name);
            }

            try
            {
                CallCustomInitMethods(viewModel, parameterValues);
                // Saved state is replayed only when a bundle is supplied, and after the init
                // methods, so restored values are applied last.
                if (savedState != null)
                    CallReloadStateMethods(viewModel, savedState);
                viewModel.Start();
            }
            catch (Exception exception)
            {
                Logger.LogError(exception);
                throw exception.MvxWrap("Problem initialising viewModel of type {0}", viewModelType.Name);
            }

            return viewModel;
        }


        /// <summary>
        /// Lazily filled caches, one per view model type, that live as long as this locator.
        /// </summary>
        private SportCalendarViewModel _calendarViewModel;
        private SportLivesViewModel _livesViewModel;
        private SportHomeViewModel _homeViewModel;
        private SportSportsViewModel _sportsViewModel;

        protected override IMvxViewModel GetViewModel(Type viewModelType)
        {
            if (viewModelType == typeof (SportCalendarViewModel))
            {
                return _calendarViewModel ?? (_calendarViewModel = (SportCalendarViewModel)CreateViewModel(viewModelType));
            }
            if (viewModelType == typeof(SportLivesViewModel))
            {
                return _livesViewModel ?? (_livesViewModel = (SportLivesViewModel)CreateViewModel(viewModelType));
            }
            if (viewModelType == typeof(SportHomeViewModel))
            {
                return _homeViewModel ?? (_homeViewModel = (SportHomeViewModel)CreateViewModel(viewModelType));
            }
            if (viewModelType == typeof(SportSportsViewModel))
            {
                return _sportsViewModel ?? (_sportsViewModel = (SportSportsViewModel)CreateViewModel(viewModelType));
            }
            return base.GetViewModel(viewModelType);
        }

        private static IMvxViewModel CreateViewModel(Type viewModelType)
        {
            try
            {
                return (IMvxViewModel) Mvx.IocConstruct(viewModelType);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                throw;
            }
        }
    }
}
