/*
 * An MvvmCross view model that applies a shell customization and exposes the one currently
 * applied.
 */
using Cirrious.MvvmCross.ViewModels;

namespace Apps.Core.Infrastructure.Mvvm
{
    public interface IHeaderViewModel : IMvxViewModel
    {
        void ApplyCustomization(ShellCustomization shellCustomization);

        ShellCustomization CurrentShellCustomization { get; }

    }
}
