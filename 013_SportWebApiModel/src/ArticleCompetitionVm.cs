/*
 * Article view model for competition articles; the constructor passes its arguments to ArticleVm
 * and fixes the type to EnumArticleType.Competition.
 */
using Sport.WebApi.Model.Shared;

namespace Sport.WebApi.Model
{
    public class ArticleCompetitionVm : ArticleVm
    {
        public ArticleCompetitionVm()
        {  }

        public ArticleCompetitionVm(string title, string pictureSmall, string urlRoot, string pictureAltText)
            : base(title, pictureSmall, urlRoot, pictureAltText, EnumArticleType.Competition)
        {  }
    }
}
