/*
 * One block of a content page, with a title, text, menu flag and id.
 */
namespace Global.Core.Domains.Content
{
	public class ContentPageDetail
	{
		public string Title { get; set; }
		public string Text { get; set; }
		public bool IsMenuField { get; set; }
		public int Id { get; set; }
	}
}
