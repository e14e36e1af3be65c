/*
 * Article view model for pre-live articles; the constructor passes its arguments to ArticleVm and
 * fixes the type to PreLive.
 */
using Sport.WebApi.Model.Shared;

namespace Sport.WebApi.Model
{
    public class ArticlePreLiveVm : ArticleVm
    {
        public ArticlePreLiveVm()
        {  }

        public ArticlePreLiveVm(string title, string pictureSmall, string urlRoot, string pictureAltText)
            : base(title, pictureSmall, urlRoot, pictureAltText, EnumArticleType.PreLive)
        {  }
    }
}
