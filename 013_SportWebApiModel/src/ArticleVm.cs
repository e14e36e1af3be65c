/*
 * Base article view model that holds the title, picture, type and sport, competition, event and
 * market names, plus selections. The parameterised constructor builds the picture URL. Subclasses
 * set the type through it, and ArticleVmConverter picks one of them when reading JSON.
 */
using Sport.WebApi.Model.Shared;
using System;
using System.Collections.Generic;

namespace Sport.WebApi.Model
{
    public class ArticleVm
    {
        public List<ISelectionVm> Selections;

        public SportVm Sport { get; set; }

        public string CompetitionName { get; set; }

        public string EventName { get; set; }

        public string MarketName { get; set; }

        public string PictureSmall { get; set; }

        public string PictureAltText { get; set; }

        public string Title { get; set; }

        public int LinkId { get; set; }

        public DateTime Date { get; set; }

        /// <summary>
        /// The enum name as text, read-only and always in step with Type, for example "Live".
        /// </summary>
        public string ArticleType { get { return Type.ToString(); } }
        
        public EnumArticleType Type { get; set; }

        public ArticleVm() {}

        public ArticleVm(string title, string pictureSmall, string urlRoot, string pictureAltText, EnumArticleType enumType)
        {
            Title = title;
            // Prefixes the root only when a picture is given: root "/media/" with "a.png" gives
            // "/media/a.png". A null or empty picture gives String.Empty, whatever urlRoot holds.
            PictureSmall = !String.IsNullOrEmpty(pictureSmall) ? String.Format("{0}{1}", urlRoot, pictureSmall) : String.Empty;
            PictureAltText = pictureAltText;
            Type = enumType;
        }
    }
}
