/*
 * Plain data carrier for one promotion as returned by the promotion list call, holding its active
 * date range, display position, title, type, banner link and content.
 */
using System;

namespace Global.Core.Domains.Promotions
{
    public class Promotion
    {
        public int Id { get; set; }
        public DateTime StartingDate { get; set; }
        public DateTime EndingDate { get; set; }
        public int Position { get; set; }
        public string Title { get; set; }
        public int Type { get; set; }
        public string BannerLink { get; set; }
        public string ContentCode { get; set; }
        public string ContentText { get; set; }
    }
}
