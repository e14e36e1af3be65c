/*
 * Marks whether an element is top, and gives its sort order.
 */
namespace Sport.WebApi.Model
{
    public class TopElementVm
    {
        public bool IsTop { get; set; }
        public int Order { get; set; }

    }
}
