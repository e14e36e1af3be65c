/*
 * Static table mapping each SportRequestIds value to the cache descriptor that defines its
 * request: relative path, cache lifetime in milliseconds, response type, an optional URI
 * formatter, optional JSON converters, and whether the cache lives in the static store. Batch
 * clients look ids up here to build requests, and each descriptor's formatter turns call
 * parameters into the final path. The switcher reads the static-store flag to route cache traffic.
 * Entries that add the selection converter all share one instance, resolved lazily from the Mvx
 * container.
 */
using Apps.Core.Infrastructure.Translations;
using Apps.Core.WebApi;
using Apps.Core.WebApi.CacheHttpAsync;
using Cirrious.CrossCore;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.WebApi.Filters;
using Sport.Common.Json;
using Sport.WebApi.Model;
using Sport.WebApi.Model.Scoreboards;
using System.Collections.Generic;
using System.Net.Http;

namespace Sport.Apps.Core.WebApi
{
    public static class SportRequestDescriptors
    {
        /// <summary>
        /// Lifetimes run from 500 ms for selections and tickets, through 30 s for lives and 60 s
        /// for most event data, up to 365 days for default bet settings, the only entry sent to the
        /// static store. Entries with no formatter use their path as is, so HomeLives keeps its
        /// fixed query. RequestWithIdUriFormatter entries need an int.
        /// RequestWithParamsUriFormatter entries need one argument per placeholder; for example,
        /// CashoutCheck needs a stake id and a live flag. Event and FilteredEvents share the path
        /// "events" and differ only in their formatter.
        /// </summary>
        public static readonly Dictionary<SportRequestIds, ICacheHttpRequestDescriptor> Descriptors = new Dictionary<SportRequestIds, ICacheHttpRequestDescriptor>
        {
            { SportRequestIds.HomeBoxesMarkets, new CacheHttpRequestDescriptor("HomeBoxesMarkets", ExtensionTimeConverter.SecondsToMilliSeconds(60), typeof(HomeBoxesMarketsVm), 
                serializationCustomizationSettings: new SerializationCustomizationSettings().AddJsonConverter(SelectionVmConverter)) },
            { SportRequestIds.HomeCarousel, new CacheHttpRequestDescriptor("Carousel", ExtensionTimeConverter.SecondsToMilliSeconds(60), typeof(CarouselVm), 
                serializationCustomizationSettings: new SerializationCustomizationSettings().AddJsonConverter(new ArticleVmConverter())
                    .AddJsonConverter(new ScoreboardVmConverter()).AddJsonConverter(SelectionVmConverter)) },
            { SportRequestIds.Sports, new CacheHttpRequestDescriptor("sports", ExtensionTimeConverter.SecondsToMilliSeconds(60), typeof(List<SportVm>), 
                serializationCustomizationSettings: new SerializationCustomizationSettings().AddJsonConverter(SelectionVmConverter)) },
            { SportRequestIds.Event, new CacheHttpRequestDescriptor("events", ExtensionTimeConverter.SecondsToMilliSeconds(60), typeof(EventVm), 
                uriFormatter: new RequestWithIdUriFormatter(),
                 serializationCustomizationSettings: new SerializationCustomizationSettings().AddJsonConverter(SelectionVmConverter)) },
               
            { SportRequestIds.FilteredEvents, new CacheHttpRequestDescriptor("events", ExtensionTimeConverter.SecondsToMilliSeconds(60), typeof(List<EventVm>), 
                uriFormatter: new FilteredEventsRequestUriFormatter(),
                 serializationCustomizationSettings: new SerializationCustomizationSettings().AddJsonConverter(SelectionVmConverter)) },
            
            { SportRequestIds.Competition, new CacheHttpRequestDescriptor("competition", ExtensionTimeConverter.SecondsToMilliSeconds(60), typeof(CompetitionVm), 
                uriFormatter: new RequestWithIdUriFormatter(),
                serializationCustomizationSettings: new SerializationCustomizationSettings().AddJsonConverter(new CompetitionVmConverter())
                    .AddJsonConverter(new ScoreboardVmConverter()).AddJsonConverter(SelectionVmConverter)) },
            { SportRequestIds.CompetitionOutrights, new CacheHttpRequestDescriptor("competition/outrights", ExtensionTimeConverter.SecondsToMilliSeconds(60), typeof(CompetitionVm), 
                uriFormatter: new RequestWithIdUriFormatter(),
                serializationCustomizationSettings: new SerializationCustomizationSettings().AddJsonConverter(new CompetitionVmConverter())
                    .AddJsonConverter(new ScoreboardVmConverter()).AddJsonConverter(SelectionVmConverter)) },
            { SportRequestIds.Lives, new CacheHttpRequestDescriptor("lives", ExtensionTimeConverter.SecondsToMilliSeconds(30), typeof(List<LiveResumeVm>), 
                uriFormatter: new FilteredEventsRequestUriFormatter(),
                serializationCustomizationSettings: new SerializationCustomizationSettings().AddJsonConverter(new ScoreboardVmConverter()).AddJsonConverter(SelectionVmConverter)) },
            { SportRequestIds.HomeLives, new CacheHttpRequestDescriptor("lives?isHome=true", ExtensionTimeConverter.SecondsToMilliSeconds(30), typeof(List<LiveResumeVm>), 
                serializationCustomizationSettings: new SerializationCustomizationSettings().AddJsonConverter(new ScoreboardVmConverter()).AddJsonConverter(SelectionVmConverter)) },
            { SportRequestIds.DefaultBetSettings, new CacheHttpRequestDescriptor("bets/settings", ExtensionTimeConverter.DaysToMilliSeconds(365), typeof(BetSettings), isCacheStoredInStaticDb: true) },
            { SportRequestIds.UserBetSettings, new CacheHttpRequestDescriptor("bets/usersettings", ExtensionTimeConverter.DaysToMilliSeconds(1), typeof(BetSettings)) },
            { SportRequestIds.LeftMenu, new CacheHttpRequestDescriptor("menu", ExtensionTimeConverter.HoursToMilliSeconds(1), typeof(LeftMenu)) },
            { SportRequestIds.Translations, new CacheHttpRequestDescriptor("translations", ExtensionTimeConverter.DaysToMilliSeconds(7), typeof(TranslationsDictionary)) },
            { SportRequestIds.LiteLiveComents, new CacheHttpRequestDescriptor("lives/Get?id={0}&getLiteLive=true", ExtensionTimeConverter.SecondsToMilliSeconds(60), typeof(LiteLiveVmComents),
                uriFormatter: new RequestWithParamsUriFormatter(),
                serializationCustomizationSettings: new SerializationCustomizationSettings().AddJsonConverter(SelectionVmConverter))
            },
            { SportRequestIds.TaxSettings, new CacheHttpRequestDescriptor("tax", ExtensionTimeConverter.DaysToMilliSeconds(1), typeof(TaxOnWinningResult), isCacheStoredInStaticDb: false)},
            { SportRequestIds.CashoutCount, new CacheHttpRequestDescriptor("cashout/count", ExtensionTimeConverter.SecondsToMilliSeconds(1), typeof(int))},
            { SportRequestIds.LivesGetEndedLiveRedirect, new CacheHttpRequestDescriptor("lives/GetEndedLiveRedirect?eventId={0}&sportId={1}", ExtensionTimeConverter.SecondsToMilliSeconds(1), typeof(int),
                uriFormatter: new RequestWithParamsUriFormatter()
            ) },
             { SportRequestIds.LivesById, new CacheHttpRequestDescriptor("lives/{0}", ExtensionTimeConverter.SecondsToMilliSeconds(1), typeof(string),
                uriFormatter: new RequestWithParamsUriFormatter(),
                serializationCustomizationSettings: new SerializationCustomizationSettings().AddJsonConverter(SelectionVmConverter)
            ) },

            { SportRequestIds.CashoutCheck, new CacheHttpRequestDescriptor("cashout/check?stakeId={0}&isLive={1}", ExtensionTimeConverter.SecondsToMilliSeconds(1), typeof(Sport.WebApi.Model.Shared.CashOutCheckResult),
                uriFormatter: new RequestWithParamsUriFormatter(), serializationCustomizationSettings: new SerializationCustomizationSettings().AddJsonConverter(SelectionVmConverter)
            ) },

            { SportRequestIds.CompetitionFavorites, new CacheHttpRequestDescriptor("competitions/stars", ExtensionTimeConverter.SecondsToMilliSeconds(5), typeof(IEnumerable<int>))},

            { SportRequestIds.SelectionPreLive, new CacheHttpRequestDescriptor("selections/prelive{0}", 500, typeof(IEnumerable<UpdatedCartSelection>),
                uriFormatter: new RequestWithParamsUriFormatter())},
            { SportRequestIds.SelectionLive, new CacheHttpRequestDescriptor("selections/live{0}", 500, typeof(IEnumerable<UpdatedCartSelection>),
                uriFormatter: new RequestWithParamsUriFormatter())},
            { SportRequestIds.BetsTicket, new CacheHttpRequestDescriptor("bets/ticket?stakeId={0}&stakeReference={1}", 500, typeof(Sport.WebApi.Model.Shared.ItStakeVm),
                uriFormatter: new RequestWithParamsUriFormatter())},

            { SportRequestIds.LivesRefresh, new CacheHttpRequestDescriptor("lives/Refresh?liveId={0}&matchId={1}&sportId={2}&lastIdComments={3}&lastIdFunFact={4}&hash={5}{6}", 1000, typeof(string),
                uriFormatter: new RequestWithParamsUriFormatter(), serializationCustomizationSettings: new SerializationCustomizationSettings().AddJsonConverter(SelectionVmConverter)) },
        };

        /// <summary>
        /// This field has no initializer, so it is still null when the Descriptors initializer
        /// above reads the property, and that first read fills it.
        /// </summary>
        private static JsonCreationConverter<ISelectionVm> _selectionVmConverter;
        private static JsonCreationConverter<ISelectionVm> SelectionVmConverter
        {
            // Resolves ISelectionVmConverter once from the Mvx container and casts it to
            // JsonCreationConverter<ISelectionVm>; the cast throws if the resolved object is not
            // of that type. Because the table's initializer calls this, the converter must be
            // registered before the class is first used. Every descriptor that adds this converter
            // then gets the same instance.
            get { return _selectionVmConverter ?? (_selectionVmConverter = (JsonCreationConverter<ISelectionVm>)Mvx.Resolve<ISelectionVmConverter>()); }
        }

        /// <summary>
        /// Same as indexing Descriptors, but typed as IHttpRequestDescriptor; an id with no entry
        /// throws KeyNotFoundException.
        /// </summary>
        public static IHttpRequestDescriptor GetDescriptor(SportRequestIds descriptorId)
        {
            return Descriptors[descriptorId];
        }
    }
}
