/*
 * Creates view models for MvvmCross, reusing one header and one footer instance per locator and
 * resolving every other type through the IoC container on each request. Load first obtains the
 * instance, then runs custom init with the navigation parameters, replays saved state when some is
 * given, and calls Start. A failure in the creation phase and a failure in the initialising phase
 * are each wrapped with the type name. GetViewModel and CreateViewModel log their errors and
 * return null instead of throwing.
 */
using System;
using Global.Core.ViewModels;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.ViewModels;

namespace Global.Core.Infrastructure.Mvvm
{
    public class ViewModelLocator : MvxDefaultViewModelLocator
    {
        /// <summary>
        /// Filled on first request and never reset, so the same instance is returned for as long as
        /// this locator lives.
        /// </summary>
        private IHeaderViewModel _headerViewModel;
        private IFooterViewModel _footerViewModel;

        public override IMvxViewModel Load(Type viewModelType, IMvxBundle parameterValues, IMvxBundle savedState)
        {
            IMvxViewModel viewModel;
            try
            {
                viewModel = GetViewModel(viewModelType);
            }
            catch (Exception ex)
            {
                throw ex.MvxWrap("Problem creating viewModel of type {0}", viewModelType.Name);
            }

            try
            {
                CallCustomInitMethods(viewModel, parameterValues);
                if (savedState != null)
                {
                    CallReloadStateMethods(viewModel, savedState);
                }

                viewModel.Start();
            }
            catch (Exception exception)
            {
                throw exception.MvxWrap("Problem initialising viewModel of type {0}", viewModelType.Name);
            }
            return viewModel;
        }

        protected virtual IMvxViewModel GetViewModel(Type viewModelType)
        {
            IMvxViewModel viewModel = null;
            try
            {
                //Singleton server injected viewModel
                if (viewModelType == typeof(HeaderViewModel) || viewModelType == typeof(IHeaderViewModel))
                {
                    // The header is matched by exact type, concrete or interface. The footer
                    // matches any type assignable to IFooterViewModel, so later requests for a
                    // different footer type get the first footer created.
                    viewModel = _headerViewModel ?? (_headerViewModel = (IHeaderViewModel)CreateViewModel(viewModelType));
                }
                else if (typeof(IFooterViewModel).IsAssignableFrom(viewModelType))
                {
                    viewModel = _footerViewModel ?? (_footerViewModel = (IFooterViewModel)CreateViewModel(viewModelType));
                }
                else
                {
                    viewModel = CreateViewModel(viewModelType);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, false);
            }

            return viewModel;
        }

        private static IMvxViewModel CreateViewModel(Type viewModelType)
        {
            try
            {
                // Registered types come from the container as registered; unregistered types are
                // constructed with their dependencies injected.
                if (Mvx.CanResolve(viewModelType))
                {
                    return (IMvxViewModel)Mvx.Resolve(viewModelType);
                }
                return (IMvxViewModel)Mvx.IocConstruct(viewModelType);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, false);
            }
            return null;
        }
    }
}
