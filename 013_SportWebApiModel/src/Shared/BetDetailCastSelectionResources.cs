/*
 * Selection resources extended with a cast selection identifier.
 */
namespace Sport.WebApi.Model.Shared
{
	public class BetDetailCastSelectionResources : BetDetailSelectionResources
	{
		public int CastSelectionId { get; set; }
	}
}
