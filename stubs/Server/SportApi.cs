// Stand-in for the app's servers: the sport ("universe") web API, under /sport/api/. Its answers are the
// project's own Sport.WebApi.Model classes, built from data/sport.json and from the users' bets: odds
// as they are now, bets checked against the settings and the balance, live bets and live cash-outs held
// back by a delay and an encrypted date, cash-out values from the current odds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Sport.Business.Betting;
using Sport.Business.Enumerations.Scoreboards;
using Sport.WebApi.Model;
using Sport.WebApi.Model.Scoreboards;
using Sport.WebApi.Model.Shared;

namespace Server
{
    public static class SportApi
    {
        private const string Api = "sport";

        public static void Map(Router r, Store s)
        {
            r.Map("GET", Api, "translations", q => Reply.Json(GlobalApi.Dictionary(s, q.Session, "sport")));
            r.Map("GET", Api, "sports", q => Reply.Json(s.Sports.OrderBy(x => x.Position).Select(x => Sport(x, true)).ToList()));
            r.Map("GET", Api, "HomeBoxesMarkets", q => Reply.Json(HomeBoxes(s, q.User)));
            r.Map("GET", Api, "Carousel", q => Reply.Json(Carousel(s, q)));
            r.Map("GET", Api, "lives", q => Reply.Json(Lives(s, q)));
            r.Map("GET", Api, "lives/Get", q => Reply.Json(LiteLive<LiteLiveVmComents>(s, Live(s, q.Id()))));
            r.Map("GET", Api, "lives/Refresh", q => Reply.Json(Refresh(s, q)));
            r.Map("GET", Api, "lives/GetEndedLiveRedirect", q => Reply.Json(s.OpenEvents()
                .FirstOrDefault(e => s.IsLive(e) && e.Id != q.Id("eventId") && e.Competition.Sport.Id == q.Id("sportId"))?.Id ?? 0));
            r.Map("GET", Api, "lives/{id}", q => Reply.Json(FullLive(s, Live(s, q.Id()))));
            r.Map("GET", Api, "events", q => Reply.Json(FilteredEvents(s, q)));
            r.Map("GET", Api, "events/{id}", q => Reply.Json(Event(s, Find(s.Events, q.Id()), true)));
            r.Map("GET", Api, "competition/outrights/{id}", q => Reply.Json(Competition(s, Find(s.Competitions, q.Id()), true, true)));
            r.Map("GET", Api, "competition/{id}", q => Reply.Json(Competition(s, Find(s.Competitions, q.Id()), true)));
            r.Map("GET", Api, "selections/prelive", q => Reply.Json(q.All("ids").Select(id => Updated(s, int.Parse(id), false, q.Flag("isLoadTranslations"))).ToList()));
            r.Map("GET", Api, "selections/live", q => Reply.Json(q.All("ids").Select(id => Updated(s, int.Parse(id), true, q.Flag("isLoadTranslations"))).ToList()));
            r.Map("GET", Api, "menu", q => Reply.Json(Menu(s, q.User)));
            r.Map("GET", Api, "bets/settings", q => Reply.Json(s.Setting<BetSettings>("settings")));
            r.Map("GET", Api, "bets/usersettings", q => Reply.Json(UserSettings(s, q)), Access.User);
            r.Map("GET", Api, "tax", q => Reply.Json(s.Setting<TaxOnWinningResult>("tax")));
            r.Map("POST", Api, "bets/isBettingAllowed", q => Reply.Json(new { BettingPermission = new BettingPermission(GlobalApi.MayBet(s, q.Session)) }));
            r.Map("POST", Api, "bets/live/check", q => Reply.Json(Bet(s, q, true)), Access.User);
            r.Map("POST", Api, "bets", q => Reply.Json(Bet(s, q, false)), Access.User);
            r.Map("GET", Api, "cashout/count", q => Reply.Json(CashOutBets(s, q.User).Count()), Access.User);
            r.Map("POST", Api, "cashout/refresh", q => Reply.Json(CashOutUpdate(s, q.User, q.Read<List<CashOutState>>())), Access.User);
            r.Map("GET", Api, "cashout/check", q => Reply.Json(new CashOutCheckResult
            {
                Delay = s.Setting<int>("cashOutDelay"), EncryptedDate = s.EncryptDate("cashout:" + Find(CashOutBets(s, q.User).ToDictionary(b => b.Id), q.Id("stakeId")).Id)
            }), Access.User);
            r.Map("POST", Api, "cashout", q => Reply.Json(CashOut(s, q.User, q.Read<PlaceCashOutModel>())), Access.User);
            r.Map("GET", Api, "competitions/stars", q => Reply.Json(q.User.Favorites), Access.User);
            r.Map("PUT", Api, "competitions/{id}/star", q => Star(s, q.User, Find(s.Competitions, q.Id())), Access.User);
            r.Map("DELETE", Api, "competitions/{id}/unstar", q => Reply.Json(q.User.Favorites.Remove(q.Id()) ? q.Id() : 0), Access.User);
        }

        public static T Find<T>(Dictionary<int, T> items, int id) =>
            items.TryGetValue(id, out var item) ? item : throw new KeyNotFoundException("Unknown id " + id);

        #region Offer

        private static SportVm Sport(SportData d, bool withCompetitions) => new SportVm
        {
            Id = d.Id, Name = d.Name, Position = d.Position,
            Competitions = withCompetitions ? d.Competitions.OrderBy(c => c.Position).Select(c => ShortCompetition(c)).ToList() : null
        };

        private static CompetitionVm ShortCompetition(CompetitionData c) => new CompetitionVm
        {
            Id = c.Id, Name = c.Name, Position = c.Position, Sport = Sport(c.Sport, false), IsAvailableForCashOut = true,
            HasOutright = c.Events.Any(e => e.Outright), RelativeDesktopUrl = "competition/" + c.Id
        };

        /// <summary>A competition with its open matches (or only its outrights) and its lives.</summary>
        private static CompetitionVm Competition(Store s, CompetitionData c, bool withEvents, bool outrights = false)
        {
            var vm = ShortCompetition(c);
            var events = c.Events.Where(s.IsOpen).OrderBy(e => e.Date).ToList();
            vm.HasOutright = events.Any(e => e.Outright);
            vm.HasOnlyOutright = events.Any() && events.All(e => e.Outright);
            if (withEvents)
            {
                vm.PreLiveEvents = events.Where(e => !s.IsLive(e) && e.Outright == outrights).Select(e => Event(s, e, outrights)).ToList();
                vm.LiveResumes = outrights ? new List<LiveResumeVm>() : events.Where(s.IsLive).Select(e => LiveResume(s, e)).ToList();
            }
            return vm;
        }

        /// <summary>A match with its main market, or with all its markets and their categories.</summary>
        public static EventVm Event(Store s, EventData e, bool allMarkets)
        {
            var live = s.IsLive(e);
            var categories = e.Markets.Select(m => m.Cat).Distinct().ToList();
            return new EventVm
            {
                Id = e.Id, MatchId = e.Id, PreliveId = live ? (int?)null : e.Id, LiveEventId = live ? e.Id : (int?)null,
                HasLive = live || e.Streaming, IsLive = live, IsOpen = s.IsOpen(e), HasLiveStreaming = e.Streaming, Name = e.Name, Date = e.Date,
                Competition = ShortCompetition(e.Competition),
                MarketTypeCategories = !allMarkets ? null : new[] { new MarketTypeCategoryVm { Code = "All", Name = "All", MarketTypesCount = e.Markets.Count } }
                    .Concat(categories.Select((c, i) => new MarketTypeCategoryVm
                    {
                        Code = c, Name = (string)s.Sport["categories"][c] ?? c, Position = i + 1, MarketTypesCount = e.Markets.Count(m => m.Cat == c)
                    })).ToList(),
                Markets = (allMarkets ? e.Markets : e.Markets.Take(1)).Select((m, i) => Market(s, m, i)).ToList(),
                IsAvailableForCashOut = !e.Outright,
                RelativeDesktopUrl = (live ? "live/" : "event/") + e.Id
            };
        }

        public static MarketVm Market(Store s, MarketData m, int position) => new MarketVm
        {
            Id = m.Id, Name = m.Name, Selections = m.Selections.Select(x => (ISelectionVm)Selection(s, x)).ToList(),
            Categories = new[] { m.Cat }, marketTypeCode = m.Code, Position = (short)position, MarketTypeLayout = MarketTypeLayout.Normal,
            ReasonsToBet = m.Reasons ?? new List<string>(), IsSuspended = !s.IsOpen(m.Event), IsOutright = m.Event.Outright,
            IsAvailableForCashOut = !m.Event.Outright, MarketsCountDisplay = 1
        };

        private static SelectionVm Selection(Store s, SelectionData x) => new SelectionVm
        {
            Id = x.Id, Name = x.Name, Odds = s.Odds(x),
            Line = x.Market.Event.Outright ? x.Column : 0, Column = x.Market.Event.Outright ? 0 : x.Column,
            Keys = new Keys { Key1 = x.Market.Event.Outright ? "C" + x.Market.Event.Competition.Id : null },
            IsAvailableForCashOut = !x.Market.Event.Outright, MarketTypeCode = x.Market.Code
        };

        private static MarketEventVm MarketEvent(Store s, EventData e) => new MarketEventVm
        {
            MarketEvent = Event(s, e, false), Competition = ShortCompetition(e.Competition), Market = Market(s, e.Markets[0], 0)
        };

        /// <summary>Matches of the user's favourite (or the top) competitions, those starting soon, the popular ones.</summary>
        private static HomeBoxesMarketsVm HomeBoxes(Store s, UserData user)
        {
            var events = s.OpenEvents().Where(e => !s.IsLive(e) && !e.Outright).ToList();
            var favorites = user?.Favorites.Count > 0 ? user.Favorites : s.Competitions.Values.Where(c => c.Top).Select(c => c.Id).ToList();
            var soon = events.Where(e => e.Date <= s.Now.AddHours(s.Setting<double>("lastMinutesHours"))).ToList();
            return new HomeBoxesMarketsVm
            {
                FavoritesMarkets = events.Where(e => favorites.Contains(e.Competition.Id)).Take(5).Select(e => MarketEvent(s, e)).ToList(),
                LastMinutesMarkets = soon.Take(5).Select(e => MarketEvent(s, e)).ToList(),
                HasMoreLastMinutesMarkets = soon.Count > 5,
                PopularMarkets = events.Where(e => e.Popular).Select(e => MarketEvent(s, e)).ToList()
            };
        }

        private static CarouselVm Carousel(Store s, Req q)
        {
            var articles = new List<ArticleVm>();
            foreach (var a in s.Sport["carousel"])
            {
                string type = (string)a["type"], title = (string)a["title"], picture = (string)a["picture"];
                var link = (int)a["link"];
                ArticleVm article;
                if (type == "Competition")
                {
                    var c = Find(s.Competitions, link);
                    article = new ArticleCompetitionVm(title, picture, q.Abs(""), title) { Sport = Sport(c.Sport, false), CompetitionName = c.Name, LinkId = c.Id,
                        Date = c.Events.Select(e => e.Date).DefaultIfEmpty().Min() };
                }
                else
                {
                    var e = Find(s.Events, link);
                    if (!s.IsOpen(e) || s.IsLive(e) != (type == "Live"))
                        continue;
                    article = s.IsLive(e)
                        ? new ArticleLiveVm(title, picture, q.Abs(""), title) { Scoreboard = Scoreboard(s, e) }
                        : (ArticleVm)new ArticlePreLiveVm(title, picture, q.Abs(""), title);
                    article.Sport = Sport(e.Competition.Sport, false);
                    article.CompetitionName = e.Competition.Name;
                    article.EventName = e.Name;
                    article.MarketName = e.Markets[0].Name;
                    article.LinkId = e.Id;
                    article.Date = e.Date;
                    article.Selections = Market(s, e.Markets[0], 0).Selections;
                }
                articles.Add(article);
            }
            return new CarouselVm(5000, articles.Count) { Articles = articles };
        }

        /// <summary>events?Date=yyyy-MM-dd&amp;TimeZone=-120&amp;HasLive=&amp;SportIds=&amp;CashOut=&amp;LiveStreaming=: the day's matches to come.</summary>
        private static List<EventVm> FilteredEvents(Store s, Req q)
        {
            var events = s.OpenEvents().Where(e => !s.IsLive(e) && !e.Outright);
            if (!string.IsNullOrEmpty(q.Q("Date")))
            {
                var day = DateTime.ParseExact(q.Q("Date"), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                var offset = int.Parse(q.Q("TimeZone") ?? "0");
                events = events.Where(e => e.Date.ToUniversalTime().AddMinutes(-offset).Date == day);
            }
            if (q.Flag("HasLive"))
                events = events.Where(e => e.Streaming);
            return Filter(events, q).Select(e => Event(s, e, false)).ToList();
        }

        private static IEnumerable<EventData> Filter(IEnumerable<EventData> events, Req q)
        {
            var sportIds = q.All("SportIds").Select(int.Parse).ToList();
            if (sportIds.Any())
                events = events.Where(e => sportIds.Contains(e.Competition.Sport.Id));
            if (q.Flag("CashOut"))
                events = events.Where(e => !e.Outright);
            if (q.Flag("LiveStreaming"))
                events = events.Where(e => e.Streaming);
            return events;
        }

        #endregion

        #region Lives

        private static EventData Live(Store s, int id)
        {
            var e = Find(s.Events, id);
            return s.IsLive(e) ? e : throw new KeyNotFoundException("No live " + id);
        }

        private static List<LiveResumeVm> Lives(Store s, Req q)
        {
            var lives = Filter(s.OpenEvents().Where(s.IsLive), q);
            if (q.Flag("isHome"))
                lives = lives.OrderBy(e => e.Competition.Top ? 0 : 1).Take(s.Setting<int>("homeLives"));
            return lives.Select(e => LiveResume(s, e)).ToList();
        }

        private static LiveResumeVm LiveResume(Store s, EventData e) => new LiveResumeVm { LiveEvent = Event(s, e, false), Scoreboard = Scoreboard(s, e) };

        /// <summary>The scoreboard of a live, by its sport's kind; the clock runs on from the data's minute.</summary>
        public static LiteScoreboardVm Scoreboard(Store s, EventData e)
        {
            var minute = s.LiveMinute(e);
            var score = new ScoreVm { Contestant1 = e.Live.Score[0], Contestant2 = e.Live.Score[1] };
            LiteScoreboardVm sb;
            switch (e.Competition.Sport.Scoreboard)
            {
                case "Football":
                    sb = new LiteScoreboardFootball
                    {
                        Type = LiteScoreboardType.Football, TotalScore = score, PeriodFullTime = 45,
                        PeriodType = minute <= 45 ? PeriodTypes.FirstHalf : PeriodTypes.SecondHalf, ElapsedTime = Math.Min(minute, 90)
                    };
                    break;
                case "Tennis":
                    var set = e.Live.Score.Sum() + 1;
                    sb = new LiteScoreboardTennis
                    {
                        Type = LiteScoreboardType.Tennis, TotalScore = score, Server = minute % 2 + 1,
                        Score = new ScoreVm { Contestant1 = e.Live.Games[0], Contestant2 = e.Live.Games[1] },
                        PeriodType = set == 1 ? PeriodTypes.FirstSet : set == 2 ? PeriodTypes.SecondSet : PeriodTypes.ThirdSet,
                        GameScore = new TennisGameScoreVm { Contestant1 = "15", Contestant2 = "30" }
                    };
                    break;
                default:
                    sb = new LiteScoreboardTotalScoreWithPeriod { Type = LiteScoreboardType.TotalScoreWithPeriod, TotalScore = score, ElapsedTime = minute };
                    break;
            }
            sb.LiveId = e.Id;
            sb.SportId = e.Competition.Sport.Id;
            sb.LiveDisplayStatus = LiveDisplayStatus.Running;
            sb.BeginDate = e.Date;
            sb.LiveCaption = minute + "'";
            if (!(sb is LiteScoreboardTotalScoreWithPeriod))
                sb.ElapsedTime = minute;
            return sb;
        }

        private static object[] Comments(EventData e, int after) =>
            (e.Live.Comments ?? new List<Newtonsoft.Json.Linq.JArray>()).Select((c, i) => new { Id = i + 1, Minute = (int)c[0], Text = (string)c[1] })
            .Where(c => c.Id > after).Reverse().ToArray<object>();

        private static T LiteLive<T>(Store s, EventData e) where T : LiteLiveVmComents, new()
        {
            var names = e.Name.Split(new[] { " - " }, StringSplitOptions.None);
            var vm = new T
            {
                Contestant1 = names[0], Contestant2 = names.Length > 1 ? names[1] : null,
                RefreshDelay = s.Setting<BetSettings>("settings").LiveRefreshTimePeriodInSeconds * 1000,
                LiveEvent = Event(s, e, true), IsEnded = false, RelativeDesktopUrl = "live/" + e.Id, LiveComments = Comments(e, 0)
            };
            vm.SelectionsStates = vm.LiveEvent.Markets.Select(m => new SelectionsState { MarketId = m.Id, SelectionsHash = m.GetSelectionsHashCode() }).ToList();
            return vm;
        }

        private static LiveVm FullLive(Store s, EventData e)
        {
            var vm = LiteLive<LiveVm>(s, e);
            var lite = Scoreboard(s, e);
            vm.Scoreboard = new ScoreboardNoScoreVm
            {
                LiveId = e.Id, SportId = lite.SportId, BeginDate = e.Date, ElapsedTime = s.LiveMinute(e), Caption = lite.LiveCaption,
                LiveDisplayStatus = LiveDisplayStatus.Running, LiveComments = vm.LiveComments
            };
            return vm;
        }

        /// <summary>
        /// lives/Refresh?liveId=&amp;...&amp;lastIdComments=&amp;l[i][M]=market&amp;l[i][S]=hash: the markets the app lacks,
        /// those whose selections changed since the hash it holds, and the comments after the last one it has.
        /// </summary>
        private static LiteLiveUpdateVmComents Refresh(Store s, Req q)
        {
            var e = Live(s, q.Id("liveId") != 0 ? q.Id("liveId") : q.Id("matchId"));
            var known = new Dictionary<int, int>();
            for (int i = 0; q.Q($"l[{i}][M]") != null; i++)
                known[int.Parse(q.Q($"l[{i}][M]"))] = int.Parse(q.Q($"l[{i}][S]"));
            var vm = new LiteLiveUpdateVmComents { IsEnded = false, LiveComments = Comments(e, int.Parse(q.Q("lastIdComments") ?? "0")) };
            foreach (var market in e.Markets.Select((m, i) => Market(s, m, i)))
            {
                var hash = market.GetSelectionsHashCode();
                vm.SelectionsStates.Add(new SelectionsState { MarketId = market.Id, SelectionsHash = hash });
                vm.MarketPositions[market.Id] = market.Position;
                if (!known.TryGetValue(market.Id, out var knownHash))
                    vm.NewMarketVms.Add(market);
                else if (knownHash != hash)
                    vm.UpdatedMarketsVm[market.Id] = new LiveElementsUpdated { ListSelection = market.Selections, LiveReason = market.ReasonsToBet.ToList() };
            }
            return vm;
        }

        #endregion

        #region Betting

        private static BetDetailSelectionResources Resources(SelectionData x) => new BetDetailSelectionResources
        {
            SelectionId = x.Id, SelectionLabel = x.Name, MarketLabel = x.Market.Name, EventLabel = x.Market.Event.Name,
            CompetitionLabel = x.Market.Event.Competition.Name, Sport = Sport(x.Market.Event.Competition.Sport, false)
        };

        /// <summary>A selection of the slip as it is now: its odds, and whether it can still be bet (before the match, or live).</summary>
        private static UpdatedCartSelection Updated(Store s, int id, bool live, bool withResources)
        {
            if (!s.Selections.TryGetValue(id, out var x))
                return new UpdatedCartSelection { Id = id, Status = EnumSelectionStatus.Closed };
            var e = x.Market.Event;
            return new UpdatedCartSelection
            {
                Id = id, Odds = s.Odds(x), IsAvailableForCashOut = !e.Outright, Ressources = withResources ? Resources(x) : null,
                Status = s.IsOpen(e) && s.IsLive(e) == live ? EnumSelectionStatus.Valid : EnumSelectionStatus.Closed
            };
        }

        private static LeftMenu Menu(Store s, UserData user) => new LeftMenu
        {
            TopCompetitions = s.Competitions.Values.Where(c => c.Top).Select(c => new TopCompetitionItemVm
            {
                CompetitionId = c.Id, Label = c.Name,
                Icon = Enum.TryParse<TopCompetitionIconEnum>(c.Sport.Icon, out var icon) ? icon : TopCompetitionIconEnum.Default
            }).ToList(),
            Favorites = (user?.Favorites ?? new List<int>()).Select(id => new KeyValuePair<int, string>(id, s.Competitions[id].Name)).ToList(),
            OngoingStake = (int)((user?.Bets.Where(b => !b.Closed).Sum(b => b.Stake) ?? 0) * 100),
            EndedStakesSinceLastVisitCount = user?.Bets.Count(b => b.Closed && b.ClosedAt > user.EndedBetsSeen) ?? 0,
            IsCashoutEnabled = s.Setting<BetSettings>("settings").IsCashoutEnabled,
            NumberOfBetsEligibleForCashout = user == null ? 0 : CashOutBets(s, user).Count()
        };

        /// <summary>The settings with the user's own: stakes capped by what the weekly limit leaves, the cash-out offer.</summary>
        private static BetSettings UserSettings(Store s, Req q)
        {
            var settings = s.Setting<BetSettings>("settings");
            var limit = s.Limits(q.User)?.WeeklyMaxBet;
            if (limit != null)
            {
                var left = Math.Max(0, limit.Value - s.WeeklyStakes(q.User));
                settings.MaximumPreLiveStakeAmount = Math.Min(settings.MaximumPreLiveStakeAmount, left);
                settings.MaximumLiveStakeAmount = Math.Min(settings.MaximumLiveStakeAmount, left);
                settings.CouldHaveBetRestrictions = true;
            }
            settings.NumberOfBetsEligibleForCashout = CashOutBets(s, q.User).Count();
            settings.HasCashoutOffer = settings.NumberOfBetsEligibleForCashout > 0;
            settings.BettingPermission = new BettingPermission(GlobalApi.MayBet(s, q.Session));
            return settings;
        }

        private static string Fingerprint(BettingSlipVm slip) => string.Join(";", slip.Selections.Select(b => b.Id + ":" + b.Odds.ToString(CultureInfo.InvariantCulture)
            + ":" + b.Stake.ToString(CultureInfo.InvariantCulture))) + "|" + slip.MultipleStake.ToString(CultureInfo.InvariantCulture)
            + "|" + slip.SystemStake.ToString(CultureInfo.InvariantCulture) + slip.SystemCode;

        /// <summary>
        /// POST bets and POST bets/live/check. The slip is checked; the check of a live slip gives the delay
        /// and the encrypted date, which the placement must bring back once the delay has passed.
        /// </summary>
        private static BetResultApi Bet(Store s, Req q, bool checkOnly)
        {
            var slip = q.Read<BettingSlipVm>();
            var refusal = Check(s, q.Session, slip, s.Setting<BetSettings>("settings"));
            if (refusal != null)
                return refusal;
            var subject = "bet:" + Fingerprint(slip);
            var delay = s.Setting<int>("liveBetDelay");
            if (checkOnly)
                return slip.IsLive ? new BetResultApi(BetErrorCodeApi.Ok, s.EncryptDate(subject), delay) : new BetResultApi();
            if (slip.IsLive && !s.CheckEncryptedDate(slip.EncryptedDate, subject, delay))
                return new BetResultApi(BetErrorCodeApi.MatchDateExpired);
            return Place(s, q.User, slip);
        }

        private static BetResultApi Check(Store s, Session session, BettingSlipVm slip, BetSettings settings)
        {
            var user = session.User;
            var bets = slip.Selections ?? new SelectionInBs[0];
            if (!bets.Any() || slip.TotalStake() <= 0)
                return new BetResultApi(BetErrorCodeApi.NoBetToPlace);
            if (!GlobalApi.MayBet(s, session))
                return new BetResultApi(BetErrorCodeApi.UserCannotBet);

            var errors = new List<SelectionInError>();
            foreach (var b in bets)
            {
                if (!s.Selections.TryGetValue(b.Id, out var x) || !s.IsOpen(x.Market.Event) || s.IsLive(x.Market.Event) != slip.IsLive)
                    errors.Add(new SelectionInError { Id = b.Id, StatusChanged = true });
                else if (s.Odds(x) != b.Odds)
                    errors.Add(new SelectionInError { Id = b.Id, OddsChanged = true, OddsOld = b.Odds, OddsNew = s.Odds(x) });
            }
            if (errors.Any())
                return new BetResultApi(errors.Any(e => e.StatusChanged) ? BetErrorCodeApi.InvalidMarketStatus : BetErrorCodeApi.SelectionOddsChanged)
                {
                    SelectionsInError = errors, UpdatedCartSelectionList = bets.Select(b => Updated(s, b.Id, slip.IsLive, false)).ToList()
                };

            if (bets.Any(b => b.Odds < (slip.IsLive ? settings.MinimumOddsLimitLive : settings.MinimumOddsLimit)))
                return new BetResultApi(BetErrorCodeApi.BelowOddsMinLimit);
            var stakes = bets.Select(b => b.Stake).Concat(new[] { slip.MultipleStake, slip.SystemStake }).Where(x => x > 0).ToList();
            var maxStake = slip.IsLive ? settings.MaximumLiveStakeAmount : settings.MaximumPreLiveStakeAmount;
            if (stakes.Any(x => x < settings.MinimumStakeAmount))
                return new BetResultApi(BetErrorCodeApi.BelowCurrencyMinBetLimit);
            if (stakes.Any(x => x > maxStake))
                return new BetResultApi(BetErrorCodeApi.BeyondMaxStakeLimitWithAllowedMaxAmount) { AllowedMaxAmount = maxStake };

            if ((slip.MultipleStake > 0 || slip.SystemStake > 0)
                && (bets.Length < 2 || bets.Select(b => s.Selections[b.Id].Market.Event.Id).Distinct().Count() < bets.Length))
                return new BetResultApi(BetErrorCodeApi.SelectionsNotCombinable);
            if (slip.SystemStake > 0)
            {
                var template = EvsavelSystems.GetAll(bets.Length)?.FirstOrDefault(t => t.Code == slip.SystemCode);
                if (template == null || template.GetNbChoicesCombinations(bets.Length) != slip.NumberOfSystemStake)
                    return new BetResultApi(BetErrorCodeApi.InvalidSystem);
            }
            var combined = bets.Aggregate(1m, (o, b) => o * b.Odds);
            if (bets.Any(b => b.Stake * b.Odds > settings.MaximumPotentialWinningsLimit) || slip.MultipleStake * combined > settings.MaximumPotentialWinningsLimit)
                return new BetResultApi(BetErrorCodeApi.BeyondMaxWinningLimit);

            var total = slip.TotalStake();
            var weekly = s.Limits(user)?.WeeklyMaxBet;
            if (weekly != null && s.WeeklyStakes(user) + total > weekly.Value)
                return new BetResultApi(BetErrorCodeApi.BeyondUserBetLimit)
                {
                    WageringLimitErrorInfo = new WageringLimitErrorInfo { SlidingDays = 7, MaxAllowedAmount = weekly.Value, TotalAmount = s.WeeklyStakes(user) }
                };
            if (total > user.Balance)
                return new BetResultApi(BetErrorCodeApi.UserBalanceTooLow);
            return null;
        }

        /// <summary>Records each single, the multiple and the system, takes their stakes from the balance (cash first, then bonus).</summary>
        private static BetResultApi Place(Store s, UserData user, BettingSlipVm slip)
        {
            var placed = 0;
            var all = slip.Selections.Select(b => new KeyValuePair<int, decimal>(b.Id, b.Odds)).ToList();
            foreach (var b in slip.Selections.Where(b => b.Stake > 0))
            {
                Record(s, user, slip.IsLive, "simple", b.Stake, all.Where(x => x.Key == b.Id).ToList(), "Pari simple " + s.Selections[b.Id].Market.Event.Name);
                placed++;
            }
            if (slip.MultipleStake > 0)
            {
                Record(s, user, slip.IsLive, "multi", slip.MultipleStake, all, $"Pari combiné ({all.Count} sélections)");
                placed++;
            }
            if (slip.SystemStake > 0)
            {
                Record(s, user, slip.IsLive, "system", slip.SystemStake * slip.NumberOfSystemStake, all, "Pari système " + slip.SystemCode);
                placed += slip.NumberOfSystemStake;
            }
            return new BetResultApi { NumOfStakesPlaced = placed, UpdatedCartSelectionList = slip.Selections.Select(b => Updated(s, b.Id, slip.IsLive, false)).ToList() };
        }

        private static void Record(Store s, UserData user, bool live, string kind, decimal stake, List<KeyValuePair<int, decimal>> selections, string label)
        {
            var bet = s.NewBet(user, kind, live, stake, selections);
            var cash = Math.Min(user.Withdrawable, stake);
            user.Withdrawable -= cash;
            user.Bonus -= stake - cash;
            s.AddTransaction(user, live ? "livebet" : "bet", label, null, stake, bet.Reference);
        }

        #endregion

        #region Cash-out

        /// <summary>Open singles and multiples whose matches are all still open.</summary>
        private static IEnumerable<BetData> CashOutBets(Store s, UserData user) => user.Bets.Where(b => !b.Closed && b.Kind != "system"
            && b.Selections.All(x => s.Selections.TryGetValue(x.Key, out var sel) && s.IsOpen(sel.Market.Event)));

        private static bool PlaysLive(Store s, BetData b) => b.Selections.Any(x => s.IsLive(s.Selections[x.Key].Market.Event));

        /// <summary>What the bet is worth now: its stake times the odds taken over the odds now, less the margin.</summary>
        private static decimal MaxCashOut(Store s, BetData b)
        {
            var now = b.Selections.Aggregate(1m, (o, x) => o * s.Odds(s.Selections[x.Key]));
            return Math.Round(b.Stake * b.Odds / now * (1 - s.Setting<decimal>("cashOutMargin")), 2);
        }

        private static CashOutBet CashOutBet(Store s, BetData b)
        {
            var max = MaxCashOut(s, b);
            var preliveOnLive = !b.IsLive && PlaysLive(s, b);
            return new CashOutBet
            {
                Id = b.Id, IsLive = b.IsLive, Date = b.Date, DateUk = b.Date.ToUniversalTime(), Reference = b.Reference, Stake = b.Stake,
                Odds = Math.Round(b.Odds, 2), PotentialWinnings = Math.Round(b.Stake * b.Odds, 2), IsPreliveOnLive = preliveOnLive,
                IsPartialCashoutAllowed = true, MaximumCashOutable = max, HasDonePartialCashout = b.CashedOut > 0,
                MinimumCashOutable = Math.Min(max, Math.Round(s.Setting<BetSettings>("settings").MinimumStakeAmount / b.Stake * max, 2)),
                Details = b.Selections.Select(x =>
                {
                    var sel = s.Selections[x.Key];
                    var e = sel.Market.Event;
                    return new CashOutBetDetails
                    {
                        Odds = x.Value, MatchHasBeenStarted = s.IsLive(e), SelectionResources = Resources(sel), EventDate = e.Date, HasLiveStreaming = e.Streaming,
                        MatchId = e.Id, IsPrelivePlayingLive = !b.IsLive && s.IsLive(e), PreLivePlayingLiveMatchId = !b.IsLive && s.IsLive(e) ? e.Id : 0,
                        EventResources = new CashOutBetDetailEventResources
                        {
                            Id = e.Id, IsLive = s.IsLive(e), Names = new[] { e.Name }, Description = e.Competition.Name, LinkShort = (s.IsLive(e) ? "live/" : "event/") + e.Id
                        }
                    };
                }).ToList()
            };
        }

        /// <summary>POST cashout/refresh: the bets the app lacks, those changed since the hash it holds, the scoreboards of their lives.</summary>
        private static CashOutUpdateVm CashOutUpdate(Store s, UserData user, List<CashOutState> states)
        {
            var known = (states ?? new List<CashOutState>()).GroupBy(x => x.StakeId).ToDictionary(g => g.Key, g => g.First().CashOutStakeHash);
            var vm = new CashOutUpdateVm();
            foreach (var b in CashOutBets(s, user))
            {
                var bet = CashOutBet(s, b);
                var hash = bet.GetCashOutHashCode();
                vm.CashOutStates.Add(new CashOutState { StakeId = b.Id, CashOutStakeHash = hash });
                if (!known.TryGetValue(b.Id, out var knownHash))
                    vm.NewCashOutBets.Add(bet);
                else if (knownHash != hash)
                    vm.UpdatedCashOutBets[b.Id] = new CashOutElementsUpdated
                    {
                        IsPreliveOnLive = bet.IsPreliveOnLive, IsPartialCashoutAllowed = true, MinimumCashOutable = bet.MinimumCashOutable,
                        MaximumCashOutable = bet.MaximumCashOutable, Stake = bet.Stake, PotentialWinnings = bet.PotentialWinnings,
                        HasDonePartialCashout = bet.HasDonePartialCashout,
                        UpdatedBetDetails = bet.Details.Select(d => new BetDetailsUpdated
                        {
                            ChoiceId = d.SelectionResources.SelectionId, IsPrelivePlayingLive = d.IsPrelivePlayingLive,
                            PreLivePlayingLiveMatchId = d.PreLivePlayingLiveMatchId, MatchHasBeenStarted = d.MatchHasBeenStarted
                        }).ToList()
                    };
                foreach (var x in b.Selections.Select(x => s.Selections[x.Key].Market.Event).Where(s.IsLive))
                    vm.UpdatedLiteScoreboards[x.Id] = Scoreboard(s, x);
            }
            return vm;
        }

        /// <summary>
        /// POST cashout: a live bet (or one whose match has gone live) must bring back the encrypted date of
        /// its check; the amount must be what the bet is worth now for the stake withdrawn.
        /// </summary>
        private static CashOutResultVm CashOut(Store s, UserData user, PlaceCashOutModel m)
        {
            var bet = CashOutBets(s, user).FirstOrDefault(b => b.Id == m.StakeId);
            if (bet == null)
                return new CashOutResultVm { Result = CashOutResult.NotAvailableAnymore, CashOutUpdateVm = CashOutUpdate(s, user, m.States) };
            var withdrawn = m.IsTotalCashOut ? bet.Stake : m.StakeAmountWithdrawn;
            if ((bet.IsLive || PlaysLive(s, bet)) && !s.CheckEncryptedDate(m.EncryptedDate, "cashout:" + bet.Id, s.Setting<int>("cashOutDelay"))
                || withdrawn <= 0 || withdrawn > bet.Stake)
                return new CashOutResultVm { Result = CashOutResult.Error, CashOutUpdateVm = CashOutUpdate(s, user, m.States) };
            var max = MaxCashOut(s, bet);
            var amount = withdrawn == bet.Stake ? max : Math.Round(withdrawn / bet.Stake * max, 2);
            if (Math.Abs(amount - m.CashOutAmount) > 0.01m)
                return new CashOutResultVm { Result = CashOutResult.OfferChanged, CashOutUpdateVm = CashOutUpdate(s, user, m.States) };

            user.Withdrawable += amount;
            bet.Stake -= withdrawn;
            bet.CashedOut += amount;
            bet.Closed = bet.Stake <= 0;
            bet.ClosedAt = s.Now;
            s.AddTransaction(user, "cashout", bet.Closed ? "Cash-out total" : "Cash-out partiel", amount, null, bet.Reference);
            return new CashOutResultVm { Result = CashOutResult.Success, CashOutUpdateVm = CashOutUpdate(s, user, m.States) };
        }

        #endregion

        private static Reply Star(Store s, UserData user, CompetitionData c)
        {
            if (!user.Favorites.Contains(c.Id))
                user.Favorites.Add(c.Id);
            return Reply.Json(new KeyValuePair<int, string>(c.Id, c.Name));
        }
    }
}
