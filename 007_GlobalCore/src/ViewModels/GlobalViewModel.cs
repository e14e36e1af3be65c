/*
 * Root view model that builds the first screen. Init turns a tag into a view model type through
 * the resolver and reads string parameters from JSON. Start then shows the header, followed by
 * that resolved view model with those parameters. Init must run before Start, or Start passes the
 * null fields on.
 */
using Apps.Core.Infrastructure.Mvvm;
using Global.Core.Infrastructure.Ui;
using System;
using System.Collections.Generic;
using Global.Core.ViewModels.Auth;
using Apps.Core.WebApi;
namespace Global.Core.ViewModels
{
    public class GlobalViewModel : ViewModelBase
    {
        private readonly IViewModelTypeResolver _viewModelTypeResolver;

        private Type _initialViewModelType;
        private Dictionary<string, string> _parameterValuesObject;
        private readonly JsonHelper _jsonHelper;

        public GlobalViewModel(IViewModelTypeResolver viewModelTypeResolver)
        {
            _viewModelTypeResolver = viewModelTypeResolver;
            _jsonHelper = new JsonHelper();
        }

        public void Init(string viewModelTag, string jsonParameters = null)
        {
            _initialViewModelType = _viewModelTypeResolver.GeType(viewModelTag);
            // The JSON is expected to be a flat object of string keys and string values.
            _parameterValuesObject = _jsonHelper.DeserializeObject<Dictionary<string, string>>(jsonParameters);
        }

        public override void Start()
        {
            ShowViewModel<HeaderViewModel>();

            ShowViewModel(_initialViewModelType, _parameterValuesObject);
        }

        public void ShowFooter()
        {
            // Requested by interface, so whichever implementation is registered for
            // IFooterViewModel is shown.
            ShowViewModel<IFooterViewModel>();
        }
    }
}
