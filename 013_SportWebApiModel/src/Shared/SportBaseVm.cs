/*
 * Base view model with an id, a name and a position.
 */
namespace Sport.WebApi.Model.Shared
{
    public class SportBaseVm
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Position { get; set; }
    }
}
