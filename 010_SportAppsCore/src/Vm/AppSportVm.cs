/*
 * View model for one sport: holds its id, name and list-position flags, and enumerates its
 * competitions by handing off to Competitions, so a foreach over the sport walks them directly.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Apps.Core.Infrastructure;

namespace Sport.Apps.Core.Vm
{
    public class AppSportVm : IEnumerable<AppCompetitionVm>, IAutomationTestTagging
    {
        public int Id { get; set; }
        public virtual string Name { get; set; }
        public bool IsFirstItem { get; set; }
        public bool IsSelected { get; set; }
        public int IndexInList { get; set; }

        public virtual string ImageUrl
        {
            // Appends Id to a fixed resource prefix, so Id 5 gives "res:sport_sport_list_icon5".
            get { return "res:sport_sport_list_icon" + Id; }
        }

        public bool HasImage
        {
            // Negative ids report no image; zero still counts as having one.
            get { return Id >= 0; }
        }

        public ObservableCollection<AppCompetitionVm> Competitions { get; set; }

        public IEnumerator<AppCompetitionVm> GetEnumerator()
        {
            // Competitions must be assigned before enumerating, or this call fails on null.
            return Competitions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public string AutomationTestTag
        {
            get { return "AppSport." + Id; }
            // Assignments are ignored; the tag always comes from Id.
            set {  }
        }
    }
}
