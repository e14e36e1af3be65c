/*
 * Event details for one lite live entry, built from the API's live summary by the static mapper.
 */
using System;
using Sport.WebApi.Model;
using Sport.WebApi.Model.Scoreboards;

namespace Sport.Apps.Core.Vm.Live
{
    public class AppLiveLiteEventVm
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool HasLiveStreaming { get; set; }
        public DateTime Date { get; set; }
        public string CompetitionName { get; set; }
        public int SportId { get; set; }
        public int CompetitionId { get; set; }
        public string SportName { get; set; }
        public string SportImageUrl
        {
            // A resource key built from the sport id; for example, SportId 5 gives
            // res:sport_sport_list_icon5.
            get { return "res:sport_sport_list_icon" + SportId; }
        }

        /// <summary>
        /// Date comes from the scoreboard's begin date, not from the event. LiveEvent, its
        /// Competition and that Competition's Sport, and Scoreboard must all be non-null, because
        /// each is dereferenced without a check.
        /// </summary>
        public static AppLiveLiteEventVm MapApiEventToAppLiveLiteEventVm(LiveResumeVm eventFromApi)
        {
            var eventApi = eventFromApi.LiveEvent;
            return new AppLiveLiteEventVm
            {
                Id = eventApi.Id,
                CompetitionId = eventApi.Competition.Id,
                HasLiveStreaming = eventApi.HasLiveStreaming,
                Date = eventFromApi.Scoreboard.BeginDate,
                CompetitionName = eventApi.Competition.Name,
                SportId = eventApi.Competition.Sport.Id,
                SportName = eventApi.Competition.Sport.Name,
                Name = eventApi.Name
            };        
        }
    }
}
