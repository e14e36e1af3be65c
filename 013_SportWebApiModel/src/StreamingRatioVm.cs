/*
 * Width and height of a stream's aspect ratio, as integers.
 */
namespace Sport.WebApi.Model
{
    public class StreamingRatioVm
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
