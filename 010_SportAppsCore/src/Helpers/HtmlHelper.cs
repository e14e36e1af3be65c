namespace Sport.Apps.Core.Helpers
{
    public static class HtmlHelper
    {
        /// <summary>
        /// Turns each line break (\r\n, or a lone \n or \r) into a br tag; null stays null.
        /// </summary>
        public static string ReplaceCrlfWithBr(string text)
        {
            return text?.Replace("\r\n", "<br/>").Replace("\n", "<br/>").Replace("\r", "<br/>");
        }
    }
}
