/*
 * Splits message text into a string plus a button list, or suppresses patterns in it.
 */
using System;
using System.Collections.Generic;

namespace Global.Core.Infrastructure.Ui
{
    public interface IMessageBoxButtonExtractor
    {
        Tuple<string, List<MessageBoxButton>> ExtractButtons(string input);
        string SuppressPatterns(string input);
    }
}
