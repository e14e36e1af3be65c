using System;
using Cirrious.MvvmCross.ViewModels;

namespace Apps.Core.Infrastructure.Navigation
{
    /// <summary>
    /// The tag of a view model: the key its fragment is registered and found under. It is the full name
    /// of the type, so an interface and its implementation have different tags.
    /// </summary>
    public static class TagNameExtensions
    {
        public static string GetTagName(this Type viewModelType)
        {
            return viewModelType.FullName;
        }

        public static string GetTagName(this IMvxViewModel viewModel)
        {
            return viewModel.GetType().GetTagName();
        }
    }
}
