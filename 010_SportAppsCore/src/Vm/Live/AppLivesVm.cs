/*
 * Holds live and old live events and turns them into flat lines on first read, using the home
 * conversion when IsHome is true and the regular one otherwise. The flat list and the sticky group
 * are both cached, so IsHome and both event lists must be set before either getter is first read.
 * Changes made after that are not picked up.
 */
using System.Collections.Generic;
using Sport.WebApi.Model;
using Sport.Apps.Core.Vm.Flat;
using Sport.Apps.Core.Enumerations;
using Sport.Business.Enumerations.Translations;
using Sport.WebApi.Model.Shared;
using Sport.Apps.Core.Builders.Flat;

namespace Sport.Apps.Core.Vm.Live
{ 
    public class AppLivesVm
    {
        public AppLivesVm()
        {
            // Defaults to the regular, non-home conversion.
            IsHome = false;
        }
        public bool IsHome { get; set; }
        public List<AppLiveLiteVm> LiveEvents { get; set; }
        public List<AppLiveLiteVm> OldLiveEvents { get; set; }
        private List<AppFlatLine> _flatLiveEvents;
        private AppStickyGroup<AppStickyHeader, AppFlatLine> _flatStickyGroupLiveEvents;

        public List<AppFlatLine> FlatLiveEvents
        {
            get
            {
                // Conversion runs only while the cache is null; after that, the same list instance
                // is returned on every read.
                if (_flatLiveEvents == null)
                {
                    _flatLiveEvents = IsHome 
                        ? FlatLiveEventHelper.ConvertToFlatHome(LiveEvents, OldLiveEvents) 
                        : FlatLiveEventHelper.ConvertToFlat(LiveEvents, OldLiveEvents);
                }
                return _flatLiveEvents;
            }
        }

        public AppStickyGroup<AppStickyHeader, AppFlatLine> FlatStickyGroupLiveEvents
        {
            get
            {
                // An empty flat list gives null instead of a group. Once built, the group with its
                // Live header is kept and reused.
                if (FlatLiveEvents.Count > 0 && _flatStickyGroupLiveEvents == null)
                {
                    AppStickyHeader appStickyFlatHeaderFlatHeaderVmLive = new AppStickyHeader
                    {
                        HeaderMobileTranslationKey = SportMobileTranslationKeys.Live,
                        HeaderIdSportType = FlatHeaderIdSport.Live
                    };
                    _flatStickyGroupLiveEvents = new AppStickyGroup<AppStickyHeader, AppFlatLine>(appStickyFlatHeaderFlatHeaderVmLive, FlatLiveEvents);
                }
                return _flatStickyGroupLiveEvents;
            }
        }
    }
}
