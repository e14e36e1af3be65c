/*
 * Formats a relative URI using a variable list of parameters.
 */
namespace Apps.Core.WebApi
{
    public interface IUriFormatter
    {
        string FormatRelativeUri(string relativeUri, params object[] parameters);
    }
}
