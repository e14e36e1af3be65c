// Stand-in for the app's servers: the "global" web API, under /global/api/. Its answers are the project's
// own Global.Core.Domains.* models, built from data/users.json and data/content.json and from what the
// requests changed: a token per handshake, log-in against the users (wrong password, birth date, lock-out
// after five tries, recap with the activation code), messages read or deleted, documents sent, limits
// saved (raised ones after seven days), the country forced by an IP for the restrictions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using Apps.Core.WebApi;
using Global.Core.Domains.Account;
using Global.Core.Domains.Account.Documents.Model;
using Global.Core.Domains.Account.Limits.Fr;
using Global.Core.Domains.Admin;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Auth.Fr;
using Global.Core.Domains.Auth.Recap;
using Global.Core.Domains.Content;
using Global.Core.Domains.Footers;
using Global.Core.Domains.Language;
using Global.Core.Domains.Legal;
using Global.Core.Domains.Mailbox.Models;
using Global.Core.Domains.Other.Contact;
using Global.Core.Domains.Promotions;
using Global.Core.Domains.Update;
using Global.Core.Infrastructure.Services.Update;
using Global.Core.WebApi;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class GlobalApi
    {
        private const string Api = "global";

        public static void Map(Router r, Store s)
        {
            r.Map("POST", Api, "pub/handshake", q => Handshake(s, q), Access.Open);
            r.Map("GET", Api, "pub/update", q => Update(s, q), Access.Open);
            r.Map("GET", Api, "translation", q => Reply.Json(Dictionary(s, q.Session, "global")));
            r.Map("GET", Api, "language", q => Reply.Json(s.Content["languages"].ToObject<List<LanguageModel>>()));
            r.Map("POST", Api, "language/{site}", q => SetLanguage(s, q));

            r.Map("POST", Api, "login/login", q => Login(s, q));
            r.Map("POST", Api, "login/recap", q => Recap(s, q));
            r.Map("POST", Api, "login/logout", q => Logout(s, q));
            r.Map("GET", Api, "account/userinfo", q => Reply.Json(new FrUserInfoModel
            {
                Withdrawable = q.User.Withdrawable, Bonusbalance = q.User.Bonus, Blockedfunds = q.User.Blocked
            }), Access.User);
            r.Map("POST", Api, "forgot/step1", q => Reply.Json(Forgotten(s, q) is UserData u
                ? new SecurityQuestionModel { SecurityQuestion = u.SecurityQuestion }
                : new SecurityQuestionModel { Error = "Identifiant ou adresse e-mail inconnu." }));
            r.Map("POST", Api, "forgot/step2", q => Reply.Json(Forgotten(s, q) is UserData u
                && string.Equals(u.SecurityAnswer, (string)q.Json["securityAnswer"], StringComparison.CurrentCultureIgnoreCase)
                ? new PasswordRenewalModel { RenewalToken = s.EncryptDate("renew:" + u.Login) }
                : new PasswordRenewalModel { Error = "La réponse à la question secrète est incorrecte." }));

            r.Map("GET", Api, "documents", q => Reply.Json(Documents(s, q.User)), Access.User);
            r.Map("POST", Api, "documents", q => SendDocument(s, q), Access.User);
            r.Map("POST", Api, "documents/activate", q => Reply.Json(new { Success = Activate(q.User, q.Json.ToString()) }), Access.User);
            r.Map("GET", Api, "Transactions/filters", q => Reply.Json(new[] { TransactionFilter.All }.Concat(FilterKinds.Keys).ToList()));
            r.Map("GET", Api, "Transactions/mvts", q => Reply.Json(Transactions(q)), Access.User);
            r.Map("GET", Api, "accountRegulation/realityCheckTransactions", q => Reply.Json(RealityCheck(q)), Access.User);
            r.Map("GET", Api, "fr/account/limits", q => Reply.Json(s.Limits(q.User) ?? new FrUserLimits()), Access.User);
            r.Map("POST", Api, "fr/account/limits", q => Reply.Json(SaveLimits(s, q.User, q.Read<FrLimitsModel>())), Access.User);

            r.Map("GET", Api, "Messages/UserMessages", q => Reply.Json(new
            {
                Messages = q.User.Messages.OrderBy(m => m.DaysAgo).Select(m => new
                {
                    m.Id, m.Content, m.IsNew, m.Label, m.Subject, UserId = q.User.Id, ImageUrl = (string)null,
                    ReceiveDate = s.Started.Date.AddDays(-m.DaysAgo).AddHours(9), DisplayUntil = s.Started.Date.AddDays(60 - m.DaysAgo)
                })
            }), Access.User);
            r.Map("GET", Api, "Messages/CountNew", q => Reply.Json(new MessageCountModel { NewMessagesCount = q.User.Messages.Count(m => m.IsNew) }), Access.User);
            r.Map("POST", Api, "Messages/MarkAsRead", q =>
            {
                var ids = q.Read<List<int>>();
                var read = q.User.Messages.Where(m => ids.Contains(m.Id) && m.IsNew).ToList();
                read.ForEach(m => m.IsNew = false);
                return Reply.Json(read.Count);
            }, Access.User);
            r.Map("POST", Api, "Messages/DeleteUserMessages", q =>
            {
                var ids = q.Read<List<int>>();
                return Reply.Json(q.User.Messages.RemoveAll(m => ids.Contains(m.Id)));
            }, Access.User);

            r.Map("GET", Api, "promotion/all", q => Reply.Json(Promotions(s, q)));
            r.Map("GET", Api, "help/categories", q => Reply.Json(s.Content["help"].Select((c, i) => new HelpCategoryModel
            {
                SubjectId = (int)c["id"], CategoryLabel = (string)c["label"], Position = i + 1
            }).ToList()));
            r.Map("GET", Api, "help/subcategories", q => Reply.Json(s.Content["help"].SelectMany(c => c["subs"].Select((sc, i) => new HelpSubcategoryModel
            {
                Id = (int)sc["id"], SubjectId = (int)c["id"], CategoryLabel = (string)c["label"], SubCategoryLabel = (string)sc["label"], Pos = i + 1, Pos1 = i + 1, Statut = 1
            })).ToList()));
            r.Map("POST", Api, "help/contact/send", q => Contact(s, q.Read<ContactRequest>(), q.User));
            r.Map("POST", Api, "help/contact/sendCenterFaqItems", q => Reply.Json(Subcategory(s, q.Read<FaqItemsRequest>().SubSubjectId)["faq"]
                .Select(f => new HelpCentreItem { Label = (string)f[0], Text = (string)f[1] }).ToList()));
            r.Map("GET", Api, "help/contact/getcontactusdetails", q => Reply.Json(ContactDetails(s, q)));
            r.Map("GET", Api, "footer/elements", q => Reply.Json(Footer(s, q)));
            r.Map("GET", Api, "partnerbanner/{place}", q => Reply.Json((string)s.Content["banners"][q.Args["place"]] ?? throw new KeyNotFoundException(q.Args["place"])));
            r.Map("GET", Api, "crosslinks/getallavailable", q => Reply.Json(new CrossLinks
            {
                Links = s.Content["crosslinks"].ToObject<List<Global.Core.MobileAppUniverseLink>>().Select(l => { l.WebAppUrl = q.Abs(l.WebAppUrl); l.LogoUrl = q.Abs(l.LogoUrl); return l; }).ToList()
            }));
            r.Map("GET", Api, "content/page/{code}", q => Reply.Json(ContentPage(s, q.Args["code"])));
            r.Map("GET", Api, "payments/depositUrl", q => Reply.Json(q.Abs($"web/sso/payments/deposit?ok={q.Q("ok")}&ko={q.Q("ko")}")), Access.User);

            r.Map("GET", Api, "legal/context", q => Reply.Json(new LegalContextViewModel(Enum.Parse<RegulatorId>((string)s.Content["regulator"]))
            {
                ShouldDisplayTimer = true, ShouldDisplayAgeBanner = true,
                AgeOfMajority = (int)s.Content["ageOfMajority"], AgeOfMajorityForCasino = (int)s.Content["ageOfMajority"],
                UserRealityCheckLegalSetting = new UserRealityCheckLegalSetting
                {
                    IsEnabled = q.User != null, ShowPopup = q.User?.RealityCheckMinutes > 0, CooldownTime = q.User?.RealityCheckMinutes, LastLoginDate = q.Session.LoginDate
                }
            }));
            r.Map("GET", Api, "universe/isrestricted", q => Reply.Json(s.Content["restrictedCountries"].Values<string>().Contains(q.Session.Country)));
            r.Map("GET", Api, "legal/redirection", q => Reply.Json(MayBet(s, q.Session)
                ? new RedirectionResult { IsForbidden = false }
                : new RedirectionResult { IsForbidden = true, HasRedirection = true, TargetUrl = q.Abs("web/" + (string)s.Content["forbiddenRedirect"]) }));
            r.Map("GET", Api, "admin/context", q => Reply.Json(new ApiContext
            {
                SiteCode = q.Session.SiteCode, Language = q.Session.LanguageCode, Ip = q.Session.Ip ?? q.Remote, CountryFromIp = q.Session.Country,
                RegulationCode = (string)s.Content["regulator"], ApiVersion = typeof(GlobalApi).Assembly.GetName().Version.ToString(),
                WebApiBaseUrlUniverse = q.Abs("sport/api/"), WebApiBaseUrlGlobal = q.Abs("global/api/"),
                WebAppBaseUrlUniverse = q.Abs("web/sport/"), WebAppSsoBaseUrlUniverse = q.Abs("web/sso/")
            }));
            r.Map("POST", Api, "admin/forceip", q => Reply.Json(ForceIp(s, q.Session, (string)q.Json["ip"])));
        }

        /// <summary>Betting and the site are forbidden in the countries so listed (the session's country comes from admin/forceip).</summary>
        public static bool MayBet(Store s, Session session) => session == null || !s.Content["forbiddenCountries"].Values<string>().Contains(session.Country);

        /// <summary>The French texts of the universe, with those of the session's language over them.</summary>
        public static Dictionary<string, string> Dictionary(Store s, Session session, string universe)
        {
            var result = s.Translations["fr"][universe].ToObject<Dictionary<string, string>>();
            if (s.Translations[session.LanguageCode]?[universe] is JObject texts)
                foreach (var p in texts.Properties())
                    result[p.Name] = (string)p.Value;
            return result;
        }

        #region Start-up

        /// <summary>POST pub/handshake {channelId, universeId, culture}: a new session and its token, in the language of the culture.</summary>
        private static Reply Handshake(Store s, Req q)
        {
            var body = q.Json;
            if (body["channelId"] == null || body["universeId"] == null)
                return Reply.Error(400, "channelId and universeId are required");
            var session = s.NewSession((string)body["culture"]);
            return Reply.Json(new TokenResponse
            {
                Token = s.Token(session), SiteCode = session.SiteCode, LanguageCode = session.LanguageCode, Culture = session.Culture,
                Device = "Droid", CountryCode = session.Country,
                Currency = (string)s.Content["currency"]["code"], CurrencySymbol = (string)s.Content["currency"]["symbol"]
            });
        }

        /// <summary>
        /// GET pub/update?version=...: an up-to-date app gets 400 (which the app reads as "no change"), an
        /// older one an optional update, one older than the minimum a mandatory one.
        /// </summary>
        private static Reply Update(Store s, Req q)
        {
            var update = s.Content["update"];
            var version = Version.Parse(q.Q("version"));
            if (version >= Version.Parse((string)update["latest"]))
                return Reply.Error(400, "Up to date");
            var mandatory = version < Version.Parse((string)update["minimum"]);
            return Reply.Json(new UpdateInfo
            {
                LastVersionUrl = (string)update["store"], MobileSiteUrl = q.Abs((string)update["site"]),
                CurrentVersion = new UpdateInfo.VersionInfo
                {
                    UpdateType = mandatory ? UpdateType.Mandatory : UpdateType.NotMandatory,
                    TextUpdate = (string)update[mandatory ? "mandatory" : "text"], TextEmergency = (string)update["mandatory"],
                    Btn = update["buttons"].ToObject<List<string>>()
                }
            });
        }

        private static Reply SetLanguage(Store s, Req q)
        {
            var language = s.Content["languages"].FirstOrDefault(l => string.Equals((string)l["SiteCode"], q.Args["site"], StringComparison.OrdinalIgnoreCase))
                ?? throw new KeyNotFoundException("Unknown site " + q.Args["site"]);
            q.Session.SiteCode = (string)language["SiteCode"];
            q.Session.LanguageCode = (string)language["LanguageCode"];
            q.Session.Culture = (string)language["Culture"];
            return Reply.Json(true);
        }

        #endregion

        #region Log-in

        /// <summary>POST login/login {login, password, birthDate "yyyy-MM-dd"}.</summary>
        private static Reply Login(Store s, Req q)
        {
            var body = q.Json;
            var user = s.Users.FirstOrDefault(u => string.Equals(u.Login, (string)body["login"], StringComparison.OrdinalIgnoreCase));
            var model = new FrLoginModel();
            if (user == null)
                model.Status = LoginStatus.WrongPseudoPassword;
            else if (user.Locked)
                model.Status = LoginStatus.FiveAttempts;
            else if (user.Password != (string)body["password"])
            {
                // Each wrong password in a row tells how many tries are left; the fifth locks the account.
                user.Failures++;
                user.Locked = user.Failures >= 5;
                model.Status = new[] { LoginStatus.WrongPseudoPassword, LoginStatus.TwoAttempts, LoginStatus.ThreeAttempts, LoginStatus.FourAttempts, LoginStatus.FiveAttempts }
                    [Math.Min(user.Failures, 5) - 1];
            }
            else if (user.BirthDate != (string)body["birthDate"])
                model.Status = LoginStatus.WrongDateOfBirth;
            else
            {
                user.Failures = 0;
                // A user not yet activated plays on while the documents are sent and checked; only terms to accept ask
                // for the recap first.
                if (user.TermsToAccept)
                {
                    model.Status = LoginStatus.NeedRecap;
                    model.Recap = RecapOf(s, user);
                    return Reply.Json(model);
                }
                return LoggedIn(s, q, user, model);
            }
            return Reply.Json(model);
        }

        /// <summary>What the user must see before going on: the terms to accept, the activation code (once sent) still to enter.</summary>
        private static RecapModel RecapOf(Store s, UserData user)
        {
            var items = new List<RecapItem>();
            if (user.TermsToAccept)
                items.Add(new TandCRecapItem { ItemType = "TandCRecapItem", Label = "J'accepte les conditions générales et la politique de confidentialité." });
            if (!user.Activated && user.ActivationCode != null)
                items.Add(new ActivationCodeRecapItem
                {
                    ItemType = "ActivationRecapItem", LimitDate = s.Started.Date.AddDays(30 - user.CreatedDaysAgo),
                    Firstname = user.FirstName, Lastname = user.LastName, Address = user.Address, ZipCode = user.ZipCode, Town = user.Town
                });
            return new RecapModel { Display = true, RecapItems = items };
        }

        /// <summary>
        /// POST login/recap (ValidateModel): the credentials again, the terms accepted by validating, the
        /// activation code checked when given. A wrong code shows the recap again with its error.
        /// </summary>
        private static Reply Recap(Store s, Req q)
        {
            var body = q.Json;
            var credentials = body["Credentials"] ?? body["credentials"];
            var user = s.Users.FirstOrDefault(u => credentials != null && string.Equals(u.Login, (string)credentials["Login"], StringComparison.OrdinalIgnoreCase)
                && u.Password == (string)credentials["Password"]);
            var model = new FrLoginModel();
            if (user == null)
            {
                model.Status = LoginStatus.WrongPseudoPassword;
                return Reply.Json(model);
            }
            var code = (string)(body["ActivationRecapItem"] ?? body["activationRecapItem"])?["Code"];
            if (!string.IsNullOrEmpty(code) && !Activate(user, code))
            {
                model.Status = LoginStatus.NeedRecap;
                model.Recap = RecapOf(s, user);
                model.Errors = new List<IRecapItemValidationResult>
                {
                    new RecapItemValidationResult<object> { Task = "ActivationRecapTask", Result = new { Code = "Le code d'activation est incorrect." } }
                };
                return Reply.Json(model);
            }
            user.TermsToAccept = false;
            return LoggedIn(s, q, user, model);
        }

        /// <summary>The log-in succeeded: a new token for a session of this user, sent in the X-CLIENT header.</summary>
        private static Reply LoggedIn(Store s, Req q, UserData user, FrLoginModel model)
        {
            var session = s.NewSession(q.Session.Culture);
            session.SiteCode = q.Session.SiteCode;
            session.LanguageCode = q.Session.LanguageCode;
            session.Ip = q.Session.Ip;
            session.Country = q.Session.Country;
            session.User = user;
            session.LoginDate = user.LastLogin = s.Now;
            model.Status = LoginStatus.Ok;
            model.User = new FrUserModel
            {
                UserId = user.Id, Username = user.Login, Balance = user.Balance,
                Currency = (string)s.Content["currency"]["code"], CurrencySymbol = (string)s.Content["currency"]["symbol"],
                SiteCode = session.SiteCode, LanguageCode = session.LanguageCode, Culture = session.Culture
            };
            var reply = Reply.Json(model);
            reply.Token = s.Token(session);
            return reply;
        }

        private static Reply Logout(Store s, Req q)
        {
            q.Session.User = null;
            var session = s.NewSession(q.Session.Culture);
            session.SiteCode = q.Session.SiteCode;
            session.LanguageCode = q.Session.LanguageCode;
            session.Ip = q.Session.Ip;
            session.Country = q.Session.Country;
            var reply = Reply.Json(true);
            reply.Token = s.Token(session);
            return reply;
        }

        private static UserData Forgotten(Store s, Req q) => s.Users.FirstOrDefault(u =>
            string.Equals(u.Login, (string)q.Json["userName"], StringComparison.OrdinalIgnoreCase)
            && string.Equals(u.Email, (string)q.Json["email"], StringComparison.OrdinalIgnoreCase));

        private static bool Activate(UserData user, string code)
        {
            if (user.ActivationCode == null || !string.Equals(user.ActivationCode, code.Trim('"', ' '), StringComparison.OrdinalIgnoreCase))
                return false;
            user.Activated = true;
            return true;
        }

        #endregion

        #region Account

        /// <summary>
        /// The documents and the account's state: created, documents sent, documents validated, confirmed by the
        /// activation code. Documents are due within 30 days of the account's creation, the code (sent when the
        /// last document was validated) within 30 days of its sending.
        /// </summary>
        private static UserDocument Documents(Store s, UserData u)
        {
            var days = u.CreatedDaysAgo + (s.Now - s.Started).TotalDays;
            var documents = u.Documents.Select(d => new Document
            {
                Id = d.Id, OriginalName = d.OriginalName, Statut = d.Statut, StatutComment = d.StatutComment,
                DateUpload = s.Started.Date.AddDays(-d.DaysAgo), DateTraitement = d.Statut == 0 ? (DateTime?)null : s.Started.Date.AddDays(1 - d.DaysAgo)
            }).ToList();
            var deposits = u.Transactions.Count(t => t.Kind == "deposit");
            var validated = documents.Where(d => d.Statut == 1 && d.DateTraitement != null).Select(d => d.DateTraitement.Value).DefaultIfEmpty(s.Started.Date.AddDays(-u.CreatedDaysAgo)).Max();
            var codeSent = (s.Now - validated).TotalDays;
            return new UserDocument
            {
                State = u.Activated ? DocumentsStates.FourthAccountConfirmed
                    : documents.Count(d => d.Statut == 1) >= 2 ? DocumentsStates.ThirdAccountValidation
                    : documents.Any() ? DocumentsStates.SecondUploadDocuments : DocumentsStates.FirstAccountCreated,
                FrRemainingDaysToUpload = Math.Max(0, Math.Floor(30 - days)), FrRemainingDaysToActivate = Math.Max(0, Math.Floor(30 - codeSent)),
                FrNumberOfDaysSinceActivationCodeSent = Math.Floor(codeSent), FrMinimumNumberOfDaysForCodeRegeneration = 15, IsUserActivated = u.Activated,
                UserFirstName = u.FirstName, UserLastName = u.LastName, UserAddress = u.Address, UserZipCode = u.ZipCode, UserTown = u.Town,
                Documents = documents, ValidFileExtensions = "jpg,jpeg,png,pdf", ValidFileSize = "5",
                HasPendingDocuments = documents.Any(d => d.Statut == 0), HasRefusedDocuments = documents.Any(d => d.Statut == 2),
                DepositState = deposits == 0 ? DepositStates.NoDepositDone : deposits == 1 ? DepositStates.FirstDepositDone : DepositStates.SecondDepositDone
            };
        }

        /// <summary>POST documents: a multipart body whose parts are the pictures; each becomes a document waiting for checking.</summary>
        private static Reply SendDocument(Store s, Req q)
        {
            var content = new ByteArrayContent(q.Body ?? new byte[0]);
            content.Headers.ContentType = MediaTypeHeaderValue.Parse(q.ContentType ?? "application/octet-stream");
            var parts = q.ContentType != null && q.ContentType.StartsWith("multipart/") ? content.ReadAsMultipartAsync().Result.Contents.ToList() : new List<HttpContent>();
            var pictures = parts.Select(p => p.ReadAsByteArrayAsync().Result).Where(b => b.Length > 0).ToList();
            if (!pictures.Any())
                return Reply.Error(400, "No document in the request");
            foreach (var picture in pictures)
            {
                var id = q.User.Documents.Select(d => d.Id).DefaultIfEmpty().Max() + 1;
                q.User.Documents.Add(new DocumentData { Id = id, OriginalName = $"document{id}.jpg", Statut = 0, StatutComment = "En cours de vérification" });
            }
            return Reply.Json(pictures.Count);
        }

        private static readonly Dictionary<TransactionFilter, string[]> FilterKinds = new Dictionary<TransactionFilter, string[]>
        {
            { TransactionFilter.DepositWithdrawalsBonus, new[] { "deposit", "withdraw", "bonus" } },
            { TransactionFilter.BetsWinnings, new[] { "bet", "livebet", "win", "cashout" } },
            { TransactionFilter.Winnings, new[] { "win", "cashout" } }
        };

        /// <summary>Transactions/mvts?filter=&amp;page=&amp;pageSize=, newest first, in the shape of TransactionModel.</summary>
        private static object Transactions(Req q)
        {
            var filter = Enum.Parse<TransactionFilter>(q.Q("filter") ?? "All", true);
            int page = int.Parse(q.Q("page") ?? "1"), size = int.Parse(q.Q("pageSize") ?? "10");
            return q.User.Transactions.Where(t => !FilterKinds.ContainsKey(filter) || FilterKinds[filter].Contains(t.Kind))
                .OrderByDescending(t => t.Date).ThenByDescending(t => t.Id).Skip((page - 1) * size).Take(size)
                .Select(t => new
                {
                    Date = t.Date.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture), Code = t.Kind, Libelle = t.Label,
                    LibelleTransaction = t.Label, StakeReference = t.Reference, CreditAmount = t.Credit, DebitAmount = t.Debit, Fees = 0m
                }).ToList();
        }

        /// <summary>Winnings and losses since the last movement the app saw and since the log-in.</summary>
        private static UserWinningsAndLossesRealityCheck RealityCheck(Req q)
        {
            var lastMvt = long.Parse(q.Q("lastMvt") ?? "0");
            var since = DateTime.ParseExact(q.Q("lastLogin"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            var moves = q.User.Transactions.Where(t => t.Id > lastMvt && t.Date >= since).ToList();
            return new UserWinningsAndLossesRealityCheck
            {
                Winnings = (double)moves.Where(t => t.Kind == "win" || t.Kind == "cashout").Sum(t => t.Credit ?? 0),
                Losses = (double)moves.Where(t => t.Kind == "bet" || t.Kind == "livebet").Sum(t => t.Debit ?? 0),
                LastMvtId = q.User.Transactions.Select(t => t.Id).DefaultIfEmpty(lastMvt).Max()
            };
        }

        /// <summary>
        /// POST fr/account/limits: a lower limit, or one set where there was none, applies at once; a
        /// higher or removed one waits seven days.
        /// </summary>
        private static FrUserLimitsValidationResponse SaveLimits(Store s, UserData user, FrLimitsModel asked)
        {
            if (new[] { asked.WeeklyMaxBet, asked.WeeklyMaxDeposit, asked.WithdrawThreshold, asked.AmountToKeep }.Any(v => v <= 0))
                return new FrUserLimitsValidationResponse { message = "Les limites doivent être positives.", limits = s.Limits(user) };
            var now = s.Limits(user) ?? new FrUserLimits();
            bool deferred = false;
            decimal? Pick(decimal? current, decimal? wanted)
            {
                if (wanted != null && (current == null || wanted <= current))
                    return wanted;
                deferred |= wanted != current;
                return current;
            }
            var applied = new FrUserLimits
            {
                WeeklyMaxBet = Pick(now.WeeklyMaxBet, asked.WeeklyMaxBet),
                WeeklyMaxDeposit = (int?)Pick(now.WeeklyMaxDeposit, asked.WeeklyMaxDeposit),
                WithdrawThreshold = Pick(now.WithdrawThreshold, asked.WithdrawThreshold),
                AmountToKeep = Pick(now.AmountToKeep, asked.AmountToKeep)
            };
            user.Limits = applied;
            user.PendingLimits.Clear();
            var message = "Vos limites ont été enregistrées.";
            if (deferred)
            {
                var when = s.Now.AddDays(7);
                user.PendingLimits.Add(new KeyValuePair<DateTime, FrUserLimits>(when, new FrUserLimits
                {
                    WeeklyMaxBet = asked.WeeklyMaxBet, WeeklyMaxDeposit = asked.WeeklyMaxDeposit, WithdrawThreshold = asked.WithdrawThreshold, AmountToKeep = asked.AmountToKeep
                }));
                message += " Les hausses de limite prendront effet le " + when.ToString("dd/MM/yyyy") + ".";
            }
            return new FrUserLimitsValidationResponse { message = message, limits = applied };
        }

        #endregion

        #region Content

        private static List<Promotion> Promotions(Store s, Req q) => s.Content["promotions"].Select(p =>
        {
            var promotion = p.ToObject<Promotion>();
            promotion.StartingDate = s.Started.Date.AddDays(-(int)p["startDaysAgo"]);
            promotion.EndingDate = promotion.StartingDate.AddDays((int)p["days"]);
            promotion.BannerLink = q.Abs(promotion.BannerLink);
            return promotion;
        }).Where(p => p.StartingDate <= s.Now && s.Now < p.EndingDate).OrderBy(p => p.Position).ToList();

        private static JToken Subcategory(Store s, int id) =>
            s.Content["help"].SelectMany(c => c["subs"]).FirstOrDefault(sc => (int)sc["id"] == id) ?? throw new KeyNotFoundException("Unknown subcategory " + id);

        /// <summary>POST help/contact/send: a question with a valid e-mail (a user's own, logged in) and a known subject is recorded and numbered.</summary>
        private static Reply Contact(Store s, ContactRequest request, UserData user)
        {
            request.Email = request.Email ?? user?.Email;
            if (string.IsNullOrWhiteSpace(request.Question) || request.Email == null || !Regex.IsMatch(request.Email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
                return Reply.Error(400, "Adresse e-mail ou question manquante.");
            if (!s.Content["help"].Any(c => (int)c["id"] == request.SubjectId))
                return Reply.Error(400, "Sujet inconnu.");
            s.ContactRequests.Add(request);
            return Reply.Json($"Votre demande n° {1000 + s.ContactRequests.Count} a bien été envoyée.");
        }

        /// <summary>The ways to reach the service: the chat only in its opening hours.</summary>
        private static ContactusManagement ContactDetails(Store s, Req q)
        {
            if (!s.Content["languages"].Any(l => string.Equals((string)l["SiteCode"], q.Q("sitecode"), StringComparison.OrdinalIgnoreCase)))
                throw new KeyNotFoundException("Unknown site " + q.Q("sitecode"));
            var contact = s.Content["contact"];
            var hours = contact["chatHours"].ToObject<int[]>();
            return new ContactusManagement
            {
                IsEmailActive = (bool)contact["email"], IsPhoneActive = (bool)contact["phone"], IsChatActive = s.Now.Hour >= hours[0] && s.Now.Hour < hours[1],
                KpiPublications = contact["kpis"].Select(k => new KpiPublication { IsVisible = true, KpiCategoryId = (int)k["category"], PublicationValue = (string)k["value"] }).ToList()
            };
        }

        private static FooterModel Footer(Store s, Req q)
        {
            var footer = s.Content["footer"].ToObject<FooterModel>();
            footer.Links.ForEach(l => l.Url = q.Abs(l.Url));
            footer.Icons.ForEach(i => { i.Image = q.Abs(i.Image); i.Link = q.Abs(i.Link); });
            return footer;
        }

        /// <summary>content/page/{code}: a page of the data, or the text of the promotion with that content code.</summary>
        private static ContentPage ContentPage(Store s, string code)
        {
            var page = s.Content["contentPages"][code];
            if (page != null)
                return new ContentPage
                {
                    Code = code, Title = (string)page["Title"], PageMode = EnumPageMode.Statics, LanguageCode = "fr",
                    ContentPageDetails = page["details"].Select((d, i) => new ContentPageDetail { Id = i + 1, Title = (string)d[0], Text = (string)d[1] }).ToList()
                };
            var promotion = s.Content["promotions"].FirstOrDefault(p => (string)p["ContentCode"] == code) ?? throw new KeyNotFoundException("Unknown page " + code);
            return new ContentPage
            {
                Code = code, Title = (string)promotion["Title"], PageMode = (int)promotion["Type"] == 5 ? EnumPageMode.Challenge : EnumPageMode.Rules, LanguageCode = "fr",
                ContentPageDetails = new List<ContentPageDetail> { new ContentPageDetail { Id = 1, Title = (string)promotion["Title"], Text = (string)promotion["ContentText"] } }
            };
        }

        /// <summary>admin/forceip {ip}: the session is seen as coming from the IP's country, as the restrictions see it.</summary>
        private static bool ForceIp(Store s, Session session, string ip)
        {
            var country = ((JObject)s.Content["ipCountries"]).Properties().FirstOrDefault(p => ip != null && ip.StartsWith(p.Name));
            if (country == null)
                return false;
            session.Ip = ip;
            session.Country = (string)country.Value;
            return true;
        }

        #endregion
    }
}
