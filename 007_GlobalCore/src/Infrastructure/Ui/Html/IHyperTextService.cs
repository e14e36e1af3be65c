/*
 * Opens an HtmlHyperText value and, unlike IExternalLinkService.Open, returns nothing.
 */
namespace Global.Core.Infrastructure.Ui.Html
{
    public interface IHyperTextService
    {
        void Open(HtmlHyperText hyperText);
    }
}
