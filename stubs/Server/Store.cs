// Stand-in for the app's servers: what they know. The data files of data/ (sport.json, users.json,
// content.json, translations.json) read once at start, and the state that requests change (sessions,
// balances, bets, messages, limits, favourites), kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    public class SportData
    {
        public int Id;
        public string Name;
        public int Position;
        public string Scoreboard;
        public string Icon;
        public List<CompetitionData> Competitions;
    }

    public class CompetitionData
    {
        public int Id;
        public string Name;
        public int Position;
        public bool Top;
        public List<EventData> Events;
        [JsonIgnore] public SportData Sport;
    }

    public class EventData
    {
        public int Id;
        public string Name;
        public double In;
        public bool Popular;
        public bool Streaming;
        public bool Outright;
        public LiveData Live;
        public List<MarketData> Markets;
        [JsonIgnore] public CompetitionData Competition;
        [JsonIgnore] public DateTime Date;
    }

    public class LiveData
    {
        public int Minute;
        public int[] Score;
        public int[] Games;
        public List<JArray> Comments;
    }

    public class MarketData
    {
        public string Name;
        public string Code;
        public string Cat;
        public List<string> Reasons;
        public List<JArray> Sel;
        [JsonIgnore] public int Id;
        [JsonIgnore] public EventData Event;
        [JsonIgnore] public List<SelectionData> Selections;
    }

    public class SelectionData
    {
        public int Id;
        public string Name;
        public decimal BaseOdds;
        public int Column;
        public MarketData Market;
    }

    public class MessageData
    {
        public int Id;
        public string Subject;
        public string Label;
        public string Content;
        public int DaysAgo;
        public bool IsNew;
    }

    public class TransactionData
    {
        public long Id;
        public string Kind;
        public int DaysAgo;
        public DateTime Date;
        public string Label;
        public decimal? Credit;
        public decimal? Debit;
        public string Reference;
    }

    public class DocumentData
    {
        public int Id;
        public string OriginalName;
        public byte Statut;
        public int DaysAgo;
        public string StatutComment;
    }

    /// <summary>A placed bet: singles, the multiple and each system line are one bet each.</summary>
    public class BetData
    {
        public int Id;
        public string Reference;
        public DateTime Date;
        public bool IsLive;
        public string Kind;
        public decimal Stake;
        public decimal InitialStake;
        public decimal CashedOut;
        public List<KeyValuePair<int, decimal>> Selections;
        public bool Closed;
        public DateTime ClosedAt;
        public decimal Odds => Selections.Aggregate(1m, (o, s) => o * s.Value);
    }

    public class UserData
    {
        public int Id;
        public string Login, Password, BirthDate, Email, FirstName, LastName, Address, ZipCode, Town;
        public string SecurityQuestion, SecurityAnswer, ActivationCode;
        public decimal Withdrawable, Bonus, Blocked;
        public int CreatedDaysAgo, RealityCheckMinutes;
        public bool Activated, TermsToAccept;
        public List<int> Favorites;
        public Global.Core.Domains.Account.Limits.Fr.FrUserLimits Limits;
        public List<DocumentData> Documents;
        public List<MessageData> Messages;
        public List<TransactionData> Transactions;
        [JsonIgnore] public int Failures;
        [JsonIgnore] public bool Locked;
        [JsonIgnore] public DateTime? LastLogin;
        [JsonIgnore] public DateTime EndedBetsSeen;
        [JsonIgnore] public List<BetData> Bets = new List<BetData>();
        [JsonIgnore] public List<KeyValuePair<DateTime, Global.Core.Domains.Account.Limits.Fr.FrUserLimits>> PendingLimits =
            new List<KeyValuePair<DateTime, Global.Core.Domains.Account.Limits.Fr.FrUserLimits>>();
        public decimal Balance => Withdrawable + Bonus;
    }

    /// <summary>One handshake: its language, its country (from the forced IP) and the user logged in on it.</summary>
    public class Session
    {
        public string Id;
        public string SiteCode, LanguageCode, Culture;
        public string Ip, Country;
        public UserData User;
        public DateTime? LoginDate;
    }

    public class Store
    {
        public JObject Sport, Content, Translations;
        public List<SportData> Sports;
        public List<UserData> Users;
        public readonly Dictionary<int, EventData> Events = new Dictionary<int, EventData>();
        public readonly Dictionary<int, CompetitionData> Competitions = new Dictionary<int, CompetitionData>();
        public readonly Dictionary<int, SelectionData> Selections = new Dictionary<int, SelectionData>();
        public readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
        public readonly List<Global.Core.Domains.Other.Contact.ContactRequest> ContactRequests = new List<Global.Core.Domains.Other.Contact.ContactRequest>();

        /// <summary>The server's clock; a test may move it (to let live odds move, or a delay pass).</summary>
        public Func<DateTime> Clock = () => DateTime.Now;
        public DateTime Now => Clock();
        public readonly DateTime Started;

        private readonly byte[] _key;
        private int _nextBetId = 5000;
        private long _nextTransactionId = 100;

        public Store(string dataFolder)
        {
            Sport = JObject.Parse(File.ReadAllText(Path.Combine(dataFolder, "sport.json")));
            Content = JObject.Parse(File.ReadAllText(Path.Combine(dataFolder, "content.json")));
            Translations = JObject.Parse(File.ReadAllText(Path.Combine(dataFolder, "translations.json")));
            Sports = Sport["sports"].ToObject<List<SportData>>();
            Users = JsonConvert.DeserializeObject<List<UserData>>(File.ReadAllText(Path.Combine(dataFolder, "users.json")));
            _key = SHA256.HashData(Encoding.UTF8.GetBytes((string)Content["secret"]));
            Started = Now;
            var start = new DateTime(Started.Year, Started.Month, Started.Day, Started.Hour, Started.Minute / 5 * 5, 0, DateTimeKind.Local);

            foreach (var sport in Sports)
                foreach (var competition in sport.Competitions)
                {
                    competition.Sport = sport;
                    Competitions[competition.Id] = competition;
                    foreach (var e in competition.Events)
                    {
                        e.Competition = competition;
                        // Kick-off: "in" hours from the start for matches to come, "minute" minutes ago for lives.
                        e.Date = e.Live != null ? start.AddMinutes(-e.Live.Minute) : start.AddMinutes(Math.Round(e.In * 60));
                        Events[e.Id] = e;
                        // Market ids are the event id and the market's rank, selection ids the market id and the selection's rank.
                        for (int m = 0; m < e.Markets.Count; m++)
                        {
                            var market = e.Markets[m];
                            market.Id = e.Id * 10 + m + 1;
                            market.Event = e;
                            market.Selections = market.Sel.Select((a, i) => new SelectionData
                            {
                                Id = market.Id * 10 + i + 1, Name = (string)a[0], BaseOdds = (decimal)a[1], Column = i, Market = market
                            }).ToList();
                            foreach (var s in market.Selections)
                                Selections[s.Id] = s;
                        }
                    }
                }

            foreach (var user in Users)
                foreach (var t in user.Transactions)
                {
                    t.Id = ++_nextTransactionId;
                    t.Date = Started.Date.AddDays(-t.DaysAgo).AddHours(12);
                }
        }

        public T Setting<T>(string name) => Sport[name].ToObject<T>();

        #region Sport

        public bool IsLive(EventData e) => e.Live != null;

        /// <summary>Minutes played in a live, counted on from the data's minute as time passes.</summary>
        public int LiveMinute(EventData e) => e.Live.Minute + (int)(Now - Started).TotalMinutes;

        /// <summary>A match to come is open until its kick-off; a live is open while it plays.</summary>
        public bool IsOpen(EventData e) => IsLive(e) || e.Date > Now;

        /// <summary>
        /// The current odds. Before the match they are the data's; in a live they swing around them,
        /// one step every liveOddsPeriod seconds, the same for everyone at the same moment.
        /// </summary>
        public decimal Odds(SelectionData s)
        {
            if (!IsLive(s.Market.Event))
                return s.BaseOdds;
            var step = Math.Floor((Now - Started).TotalSeconds / Setting<double>("liveOddsPeriod"));
            var factor = 1 + Setting<double>("liveOddsSwing") * Math.Sin(step * 1.7 + s.Id % 7);
            return Math.Max(1.01m, Math.Round(s.BaseOdds * (decimal)factor, 2));
        }

        public IEnumerable<EventData> OpenEvents() => Events.Values.Where(IsOpen).OrderBy(e => e.Date);

        #endregion

        #region Sessions and tokens

        /// <summary>
        /// A new session and its token. The token carries the session id and its signature, so a token
        /// made before a restart of the server is still known.
        /// </summary>
        public Session NewSession(string culture)
        {
            var languages = Content["languages"];
            var language = languages.FirstOrDefault(l => culture != null &&
                culture.StartsWith((string)l["LanguageCode"], StringComparison.OrdinalIgnoreCase)) ?? languages.First();
            var session = new Session
            {
                Id = Guid.NewGuid().ToString("N"),
                SiteCode = (string)language["SiteCode"], LanguageCode = (string)language["LanguageCode"], Culture = (string)language["Culture"],
                Country = (string)Content["country"]
            };
            Sessions[Token(session)] = session;
            return session;
        }

        public string Token(Session session) => session.Id + "." + Sign(session.Id).Substring(0, 16);

        public Session FindSession(string token)
        {
            if (string.IsNullOrEmpty(token))
                return null;
            if (Sessions.TryGetValue(token, out var session))
                return session;
            var parts = token.Split('.');
            if (parts.Length != 2 || Token(new Session { Id = parts[0] }) != token)
                return null;
            var known = NewSession(null);
            Sessions.Remove(Token(known));
            known.Id = parts[0];
            Sessions[token] = known;
            return known;
        }

        private string Sign(string text)
        {
            using (var hmac = new HMACSHA256(_key))
                return Convert.ToHexString(hmac.ComputeHash(Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>The "encrypted date" of a live bet or cash-out: when it was checked and what for.</summary>
        public string EncryptDate(string subject)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = _key;
                var plain = Encoding.UTF8.GetBytes(Now.Ticks + "|" + subject);
                return Convert.ToBase64String(aes.IV.Concat(aes.EncryptCbc(plain, aes.IV)).ToArray());
            }
        }

        /// <summary>
        /// Checks an encrypted date brought back: it must be for this subject, its delay must have
        /// passed and it must be less than 30 seconds past the delay.
        /// </summary>
        public bool CheckEncryptedDate(string encrypted, string subject, int delaySeconds)
        {
            try
            {
                var bytes = Convert.FromBase64String(encrypted);
                using (var aes = Aes.Create())
                {
                    aes.Key = _key;
                    var text = Encoding.UTF8.GetString(aes.DecryptCbc(bytes.Skip(16).ToArray(), bytes.Take(16).ToArray()));
                    var parts = text.Split(new[] { '|' }, 2);
                    var waited = Now - new DateTime(long.Parse(parts[0]));
                    return parts[1] == subject && waited.TotalSeconds >= delaySeconds - 0.5 && waited.TotalSeconds <= delaySeconds + 30;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region Account

        public void AddTransaction(UserData user, string kind, string label, decimal? credit, decimal? debit, string reference)
        {
            user.Transactions.Add(new TransactionData
            {
                Id = ++_nextTransactionId, Kind = kind, Date = Now, Label = label, Credit = credit, Debit = debit, Reference = reference
            });
        }

        public BetData NewBet(UserData user, string kind, bool isLive, decimal stake, List<KeyValuePair<int, decimal>> selections)
        {
            var bet = new BetData
            {
                Id = ++_nextBetId, Kind = kind, IsLive = isLive, Date = Now, Stake = stake, InitialStake = stake, Selections = selections
            };
            bet.Reference = "S-" + bet.Id.ToString("0000000");
            user.Bets.Add(bet);
            return bet;
        }

        /// <summary>Limits whose waiting time is over take effect.</summary>
        public Global.Core.Domains.Account.Limits.Fr.FrUserLimits Limits(UserData user)
        {
            foreach (var pending in user.PendingLimits.Where(p => p.Key <= Now).ToList())
            {
                user.Limits = pending.Value;
                user.PendingLimits.Remove(pending);
            }
            return user.Limits;
        }

        /// <summary>The stakes of the last seven days, against the weekly betting limit.</summary>
        public decimal WeeklyStakes(UserData user) => user.Bets.Where(b => b.Date > Now.AddDays(-7)).Sum(b => b.InitialStake);

        #endregion
    }
}
