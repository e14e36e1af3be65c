/*
 * Result of an ended bet detail and the labels of the winning selection, plus a hash helper.
 */
namespace Sport.WebApi.Model
{
    public class EndedBetDetailInfo
    {
        public BetDetailSelectionResources WinningSelectionResources { get; set; }

        public BetDetailResult Result { get; set; }
    }

    public static class EndedBetDetailInfoExtensions
    {
        public static int GetEndedBetDetailInfo(this EndedBetDetailInfo endedBetDetailInfo)
        {
            // Depends only on the text of Result, XORed with 31.
            int hashCode = 31 ^ endedBetDetailInfo.Result.ToString().GetHashCode();
            return hashCode;
        }
    }
}
