/*
 * Article view model for live articles, which also carries a LiteScoreboardVm; the constructor
 * passes its arguments to ArticleVm and fixes the type to Live.
 */
using Sport.WebApi.Model.Scoreboards;
using Sport.WebApi.Model.Shared;

namespace Sport.WebApi.Model
{
    public class ArticleLiveVm : ArticleVm
    {
        public LiteScoreboardVm Scoreboard { get; set; }

        public ArticleLiveVm()
        {  }

        public ArticleLiveVm(string title, string pictureSmall, string urlRoot, string pictureAltText)
            : base(title, pictureSmall, urlRoot, pictureAltText, EnumArticleType.Live)
        {  }
    }
}
