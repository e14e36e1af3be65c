/*
 * Says whether betting is allowed, with an optional error code and header and body texts to
 * display.
 */
namespace Sport.WebApi.Model
{
    public class BettingPermission
    {
        /// <summary>
        /// The optional parameters give new BettingPermission(true) the code Ok and null texts.
        /// </summary>
        public BettingPermission(bool isBettingAllowed, BetErrorCodeApi errorCode = BetErrorCodeApi.Ok, string errorHeaderText = null, string errorText = null)
        {
            IsBettingAllowed = isBettingAllowed;
            BetErrorCode = errorCode;
            ErrorHeaderText = errorHeaderText;
            ErrorText = errorText;
        }

        public bool IsBettingAllowed { get; set; }
        public BetErrorCodeApi BetErrorCode { get; set; }
        public string ErrorHeaderText { get; set; }
        public string ErrorText { get; set; }
    }
}
