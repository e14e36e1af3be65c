/*
 * Flat list line of the MatchHeader kind. It carries the match date, name, competition, boost-logo
 * and streaming flags, and the favourite state.
 */
using Sport.Apps.Core.Enumerations;

namespace Sport.Apps.Core.Vm
{
    public class AppFlatMatchHeaderVm : AppFlatLine
    {
        public AppFlatMatchHeaderVm() : base(FlatLineIdSport.MatchHeader) { }
        public string MatchDate { get; set; }
        public string MatchName { get; set; }
        public string CompetitionName { get; set; }
        public int CompetitionId { get; set; }
        public bool DisplayMultiBoostLogo { get; set; }
        public bool HasLiveStreaming { get; set; }

        private bool? _isFavorite;
        /// <summary>
        /// IsFavorite is nullable, so null is a third state apart from true and false. It and
        /// IsFavIconVisible go through the base SetProperty, unlike the plain auto-properties
        /// above.
        /// </summary>
        public bool? IsFavorite
        {
            get { return _isFavorite; }
            set { SetProperty(ref _isFavorite, value); }
        }

        private bool _isFavIconVisible;
        public bool IsFavIconVisible
        {
            get { return _isFavIconVisible; }
            set { SetProperty(ref _isFavIconVisible, value); }
        }
    }
}
