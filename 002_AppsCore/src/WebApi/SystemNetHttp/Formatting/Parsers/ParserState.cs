// ReSharper disable once CheckNamespace

namespace Apps.Core.WebApi.SystemNetHttp.Formatting.Parsers
{
    /// <summary>
    /// Represents the state of an incremental parser.
    /// </summary>
    internal enum ParserState
    {
        /// <summary>
        /// State indicating that more data is needed in order to make a parsing decision.
        /// </summary>
        NeedMoreData,

        /// <summary>
        /// Terminal state indicating that parsing succeeded.
        /// </summary>
        Done,

        /// <summary>
        /// Terminal state indicating that the input is invalid and cannot be parsed.
        /// </summary>
        Invalid,

        /// <summary>
        /// Terminal state indicating that the input is too big and the parser refuses to continue.
        /// </summary>
        DataTooBig
    }
}
