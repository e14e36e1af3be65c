using System.Collections.Generic;

namespace Apps.Core.Infrastructure.Translations
{
    /// <summary>
    /// The texts of one universe, by key.
    /// </summary>
    public class TranslationsDictionary : Dictionary<string, string>
    {
    }
}
