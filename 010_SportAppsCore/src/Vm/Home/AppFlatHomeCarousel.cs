/*
 * A home carousel line for an article or event card. It holds texts, a picture, link data, an
 * optional live score and one-, two- or three-way selection view models. Its link command is
 * created on first read and then reused; running it awaits the Navigate delegate with LinkId.
 */
using Apps.Core.Enumerations;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Cirrious.MvvmCross.ViewModels;
using Sport.Apps.Core.Delegates;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Vm.Live;
using Sport.Business.Enumerations.Translations;
using Sport.WebApi.Model.Shared;


namespace Sport.Apps.Core.Vm.Home
{
    public class AppFlatHomeCarousel : AppFlatLine
    {
        public AppFlatHomeCarousel()
            : base(FlatLineIdSport.HomeCarousel)
        {
        }
        public EnumArticleType Type { get; set; }
        public string Title { get; set; }
        public string Picture { get; set; }
        public string Name { get; set; }
        public string EventName { get; set; }
        public string Date { get; set; }

        private IMvxCommand _articleLinkCommand;
        public int LinkId { get; set; }
        public string PictureAlt { get; set; }
        public string LinkStart { get; set; }
        public bool IsLive { get; set; }

        public AppLiveLiteScoreVm LiveLiteScore { get; set; }
        public Delegate.ExecuteActionWithIdAsync Navigate { get; set; }

        public IMvxCommand ArticleLinkCommand
        {
            get
            {
                // LinkId is read when the command runs, not when it is built, so a later change to
                // LinkId takes effect. Navigate must be assigned before the command runs.
                return _articleLinkCommand ??
                       (_articleLinkCommand = new Command(async () =>
                       {
                           await Navigate(LinkId);
                       }));
            }
        }

        public AppFlatSelectionX2Vm SelectionX2 { get; set; }

        public AppFlatSelectionX3Vm SelectionX3 { get; set; }

        public AppFlatSelectionX1Vm SelectionX1 { get; set; }

        public bool HasNoSelection { get; set; }
    }
}
