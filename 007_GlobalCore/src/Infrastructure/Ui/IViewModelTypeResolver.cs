/*
 * Maps a view model tag string to a System.Type through the GeType method.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Legal;
using Global.Core.Domains.Translations;

namespace Global.Core.Infrastructure.Ui
{
    public interface IViewModelTypeResolver
    {
        System.Type GeType(string viewModelTag);
    }
}
