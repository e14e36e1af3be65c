/*
 * Supplies an array of RelativeView items through a single read-only property.
 */
using Global.Core.Infrastructure.Ui;

namespace Global.Core.Domains.Account.Account
{
    public interface IAccountMenuProvider
    {
        RelativeView[] RelativeViews { get; }
    }
}
