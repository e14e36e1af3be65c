/*
 * Updated cart selection that also carries a cast selection id.
 */
namespace Sport.WebApi.Model
{
    public class CastUpdatedCartSelection : UpdatedCartSelection
    {
        public int CastSelectionId { get; set; }
    }
}
