/*
 * Holds a content page as returned by the content endpoint: its title, intro, mode, code,
 * language, menu visibility and ordered detail blocks.
 */
using System.Collections.Generic;

namespace Global.Core.Domains.Content
{
	public class ContentPage
	{
		public string Title { get; set; }	
		public string Intro { get; set; }
		public EnumPageMode PageMode { get; set; }
		public string Code { get; set; }
		public string LanguageCode { get; set; }
		public bool IsMenuHidden { get; set; }
		public List<ContentPageDetail> ContentPageDetails { get; set; }
	}
}
