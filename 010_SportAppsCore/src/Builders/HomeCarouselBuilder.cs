/*
 * Converts the API's home carousel articles into an observable list of flat carousel items.
 * MapHomeCarousel sends each article, by its type, to a competition, live or pre-live mapper. Each
 * of those builds the common fields through MapArticleBase and then sets the item's type. The
 * caller's three navigation delegates are routed so that each item carries the delegate that
 * matches its type. Selections are mapped through the injected ISelectionsBuilder, and the
 * translations service is used only for live scoreboards.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using Sport.Apps.Core.Delegates;
using Delegate = Sport.Apps.Core.Delegates.Delegate;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Home;
using Sport.Apps.Core.Vm.Live;
using Sport.WebApi.Model;
using Sport.WebApi.Model.Shared;

namespace Sport.Apps.Core.Builders
{
    public class HomeCarouselBuilder : IHomeCarouselBuilder
    {
        private readonly ISelectionsBuilder _selectionBuilder;
        private readonly ITranslationsService _translationsService;

        public HomeCarouselBuilder(ISelectionsBuilder selectionBuilder, ITranslationsService translationsService)
        {
            _selectionBuilder = selectionBuilder;
            _translationsService = translationsService;
        }

		/// <summary>
		/// Articles whose type has no mapper yield null and are left out, so the result can be
		/// shorter than the article list; the items keep the API's article order.
		/// </summary>
		public ObservableCollection<AppFlatLine> MapHomeCarousel(CarouselVm apiHomeCarouselsVm, Delegate.ExecuteActionWithIdAsync navigateToLive, Delegate.ExecuteActionWithIdAsync navigateToPreLive, Delegate.ExecuteActionWithIdAsync navigateToCompetition)
        {
            var appFlatLine = new ObservableCollection<AppFlatLine>();

		    foreach (var apiCarousel in apiHomeCarouselsVm.Articles)
		    {
                var articleVm = MapArticleToCarousel(apiCarousel, navigateToLive, navigateToPreLive, navigateToCompetition);
                if (articleVm != null)
                {
                    appFlatLine.Add(articleVm);
                }
            }

			return appFlatLine;
        }

        private AppFlatHomeCarousel MapArticleToCarousel(ArticleVm articleVm, Delegate.ExecuteActionWithIdAsync navigateToLive, Delegate.ExecuteActionWithIdAsync navigateToPreLive, Delegate.ExecuteActionWithIdAsync navigateToCompetition)
        {
            // Any type other than Competition, Live or PreLive falls to the default branch and
            // produces no carousel item.
            switch (articleVm.Type)
            {
                case EnumArticleType.Competition:
                    return MapArticleCompetitionToCarousel(articleVm, navigateToCompetition);
                case EnumArticleType.Live:
                    return MapArticleLiveToCarousel(articleVm, navigateToLive);
                case EnumArticleType.PreLive:
                    return MapArticlePreLiveToCarousel(articleVm, navigateToPreLive);
                default:
                    return null;
            }
        }

        private AppFlatHomeCarousel MapArticlePreLiveToCarousel(ArticleVm articleVm, Delegate.ExecuteActionWithIdAsync navigate)
        {
            var articleLiveVm = MapArticleBase(articleVm, navigate);
            articleLiveVm.Type = EnumArticleType.PreLive;
            return articleLiveVm;
        }

        private AppFlatHomeCarousel MapArticleLiveToCarousel(ArticleVm articleVm, Delegate.ExecuteActionWithIdAsync navigate)
        {
            var articleLiveVm = MapArticleBase(articleVm, navigate);
            articleLiveVm.Type = EnumArticleType.Live;

            // The score block is filled only when the article is the live subtype. A Live-typed
            // article of another class still appears, with its LiveLiteScore left unset.
            var articleLive = articleVm as ArticleLiveVm;
            if (articleLive != null)
            {
                articleLiveVm.LiveLiteScore = AppLiveLiteScoreVm.MapApiLiteScoreboardToAppLiveLiteScoreVm(articleLive.Scoreboard, _translationsService);
            }

            return articleLiveVm;
        }

        private AppFlatHomeCarousel MapArticleCompetitionToCarousel(ArticleVm articleVm, Delegate.ExecuteActionWithIdAsync navigate)
        {
            var articleCompetitionVm = MapArticleBase(articleVm, navigate);
            articleCompetitionVm.Type = EnumArticleType.Competition;
            return articleCompetitionVm;

        }

        /// <summary>
        /// Builds the fields shared by all article types, then picks a one-, two- or three-column
        /// selection layout from the number of selections.
        /// </summary>
        private AppFlatHomeCarousel MapArticleBase(ArticleVm articleVm, Delegate.ExecuteActionWithIdAsync navigate)
        {
            if (articleVm == null)
            {
                return null;
            }

            // Without a sport, the name still gets the separator, so it begins with " - " followed
            // by the competition name.
            var sportName = string.Empty;
            if (articleVm.Sport != null)
            {
                sportName = articleVm.Sport.Name;
            }

            // The date uses the general short date and time pattern "g" of the process-wide
            // default thread culture; when that default is unset, formatting falls back to the
            // current thread culture. HasNoSelection starts true and is cleared only once a
            // selection list exists.
            var appArticleCarouselVm = new AppFlatHomeCarousel
            {
                Name = sportName + " - " + articleVm.CompetitionName,
                EventName = articleVm.ArticleType,
                Title = articleVm.Title,
                LinkId = articleVm.LinkId,
                Picture = articleVm.PictureSmall,
                PictureAlt = articleVm.PictureAltText,
                Date = articleVm.Date.ToString("g", CultureInfo.DefaultThreadCurrentCulture),
                Navigate = navigate,
                HasNoSelection = true,
            };

            if (articleVm.Selections == null)
            {
                return appArticleCarouselVm;
            }

            appArticleCarouselVm.HasNoSelection = false;
            // A count of 1, 2 or 3 fills the matching layout. A null entry becomes an invisible
            // placeholder whose NbColumnsLayout equals that count, which keeps the column widths.
            // Any other count, such as zero or four, sets no layout, even though HasNoSelection is
            // now false.
            if (articleVm.Selections.Count == 1)
            {
                appArticleCarouselVm.SelectionX1 = new AppFlatSelectionX1Vm
                {
                    SelectionX1 = articleVm.Selections[0] != null ? _selectionBuilder.MapLiteSelectionVm(articleVm.Selections[0]) : new AppSelectionVm { IsVisible = false, NbColumnsLayout = 1 }
                };
            }
            else if (articleVm.Selections.Count == 2)
            {
                appArticleCarouselVm.SelectionX2 = new AppFlatSelectionX2Vm
                {
                    SelectionX1 = articleVm.Selections[0] != null ? _selectionBuilder.MapLiteSelectionVm(articleVm.Selections[0]) : new AppSelectionVm { IsVisible = false, NbColumnsLayout = 2 },
                    SelectionX2 = articleVm.Selections[1] != null ? _selectionBuilder.MapLiteSelectionVm(articleVm.Selections[1]) : new AppSelectionVm { IsVisible = false, NbColumnsLayout = 2 }
                };
            }
            else if (articleVm.Selections.Count == 3)
            {
                appArticleCarouselVm.SelectionX3 = new AppFlatSelectionX3Vm
                {
                    SelectionX1 = articleVm.Selections[0] != null ? _selectionBuilder.MapLiteSelectionVm(articleVm.Selections[0]) : new AppSelectionVm { IsVisible = false, NbColumnsLayout = 3 },
                    SelectionX2 = articleVm.Selections[1] != null ? _selectionBuilder.MapLiteSelectionVm(articleVm.Selections[1]) : new AppSelectionVm { IsVisible = false, NbColumnsLayout = 3 },
                    SelectionX3 = articleVm.Selections[2] != null ? _selectionBuilder.MapLiteSelectionVm(articleVm.Selections[2]) : new AppSelectionVm { IsVisible = false, NbColumnsLayout = 3 }
                };
            }

            return appArticleCarouselVm;
        }
    }
}
