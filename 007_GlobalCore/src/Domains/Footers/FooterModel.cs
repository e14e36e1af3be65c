/*
 * Holds the data for the footer: icons with links, text links and disclaimer lines.
 */
using System.Collections.Generic;

namespace Global.Core.Domains.Footers
{
	public class FooterModel
	{
		/// <summary>
		/// The lists start empty, so a model built here, such as FooterService's fallback, never
		/// exposes null collections.
		/// </summary>
		public FooterModel()
		{
			Icons = new List<IconModel>();
			Links = new List<LinkModel>();
			Disclaimers = new List<string>();
		}

		public List<IconModel> Icons { get; set; }

		public List<LinkModel> Links { get; set; }

		public List<string> Disclaimers { get; set; }
	}

	public class IconModel
	{
		public string Image { get; set; }
		public string Link { get; set; }
	}

	public class LinkModel
	{
		public string Text { get; set; }
		public string Url { get; set; }
	}
}
