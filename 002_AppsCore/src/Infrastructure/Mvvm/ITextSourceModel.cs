/*
 * Exposes the MvvmCross language binder used as this model's text source.
 */
using Cirrious.MvvmCross.Localization;

namespace Apps.Core.Infrastructure.Mvvm
{
    public interface ITextSourceModel
    {
        IMvxLanguageBinder TextSource { get; }
    }
}
