/*
 * A content block identified by an id. It holds its content, flags saying whether the content is
 * an image URL or raw HTML, and a score.
 */
namespace Sport.WebApi.Model
{
    public class ContentBox
    {
        public string Id { get; set; }
        public string Content { get; set; }
        public bool IsImgUrl { get; set; }
        public bool IsRawHtml { get; set; }

        public ContentBoxElligibleScore Score { get; set; }
    }
}
