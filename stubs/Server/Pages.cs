// Stand-in for the app's servers: the web pages that the app opens in its web views, under /web/sso/...
// (WebAppBaseUrlGlobal + "sso/..." and WebAppSsoBaseUrlUniverse) and /web/sport/... (WebAppBaseUrlUniverse:
// termsAndConditions, grids-view, LiveHeader/{id}, bets/ongoing and bets/ended). Small HTML pages made from the
// data; they hold no script, as the app's web views run none. A page knows its user by the X-CLIENT token its
// script sends (a message, the user's bets); a form marked data-android="method" is what its script sends before
// calling that method of the app (the message's delete).
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Server
{
    public static class Pages
    {
        public static Reply Render(Store s, string[] path, string method = "GET", string token = null)
        {
            lock (s)
            {
                var page = path.Length < 2 ? null : Page(s, string.Join("/", path.Skip(1)), method, s.FindSession(token)?.User);
                if (page == null)
                {
                    var missing = Html("Page introuvable", "<p>Cette page n'existe pas.</p>");
                    missing.Status = 404;
                    return missing;
                }
                return page;
            }
        }

        private static Reply Page(Store s, string path, string method, UserData user)
        {
            // A relative link of a page or banner ("sso/promotion/1") may be read against the sport base.
            if (path.StartsWith("sso/"))
                path = path.Substring(4);
            var segments = path.Split('/');
            switch (segments[0])
            {
                case "message":
                    var message = user?.Messages.FirstOrDefault(m => m.Id.ToString() == segments[segments.Length > 1 ? 1 : 0]);
                    if (message == null)
                        return null;
                    if (segments.Length == 3 && segments[2] == "delete" && method == "POST")
                    {
                        user.Messages.Remove(message);
                        return Html("Message supprimé", "<p>" + Encode(message.Subject) + "</p>");
                    }
                    return Html(message.Subject, message.Content + $"<form method=\"post\" action=\"{message.Id}/delete\" data-android=\"ssomailboxdelete\"><button>Supprimer</button></form>");
                case "bets":
                    return segments.Length == 2 && (segments[1] == "ongoing" || segments[1] == "ended") ? Bets(s, user, segments[1] == "ended") : null;
                case "promotion":
                case "challenge":
                    // A challenge is a promotion of type 5; each has its own page.
                    var promotion = s.Content["promotions"].FirstOrDefault(p => (string)p["Id"] == segments.Last() && ((int)p["Type"] == 5) == (segments[0] == "challenge"));
                    return promotion == null ? null : Html((string)promotion["Title"], (string)promotion["ContentText"]);
                case "LiveHeader":
                    if (!int.TryParse(segments.Last(), out var id) || !s.Events.TryGetValue(id, out var e) || !s.IsLive(e))
                        return null;
                    var sb = SportApi.Scoreboard(s, e);
                    return Html(e.Name, $"<p class=\"score\">{e.Live.Score[0]} - {e.Live.Score[1]}</p><p class=\"minute\">{Encode(sb.LiveCaption)}</p>"
                        + (e.Streaming ? "<p class=\"stream\">Vidéo en direct</p>" : ""));
                case "appmigration":
                    return Html("Migration du compte", "<p>Votre compte va être transféré.</p>");
            }
            var known = s.Content["pages"][path];
            if (known == null)
                return null;
            var text = (string)known[1];
            if (text == "@faq")
                text = string.Concat(s.Content["help"].SelectMany(c => c["subs"]).SelectMany(sc => sc["faq"])
                    .Select(f => $"<h2>{Encode((string)f[0])}</h2><p>{Encode((string)f[1])}</p>"));
            else if (text == "@promotions")
                text = string.Concat(s.Content["promotions"].Select(p => $"<h2>{Encode((string)p["Title"])}</h2>{(string)p["ContentText"]}"));
            else
                text = "<p>" + Encode(text) + "</p>";
            return Html((string)known[0], text);
        }

        /// <summary>
        /// bets/ongoing and bets/ended: the user's open bets, or those settled (cashed out), newest first, each with
        /// its selections, stake and gain; the ended page seen, no ended bet counts as new in the side menu.
        /// </summary>
        private static Reply Bets(Store s, UserData user, bool ended)
        {
            var title = ended ? "Mes paris terminés" : "Mes paris en cours";
            if (user == null)
                return Html(title, "<p>Connectez-vous pour voir vos paris.</p>");
            var fr = CultureInfo.GetCultureInfo("fr-FR");
            string Amount(decimal amount) => amount.ToString("N2", fr) + " €";
            var bets = user.Bets.Where(b => b.Closed == ended).OrderByDescending(b => b.Date).ToList();
            var body = new StringBuilder();
            foreach (var b in bets)
            {
                body.Append("<div class=\"bet\"><h2>").Append(b.Kind == "multi" ? "Combiné" : b.Kind == "system" ? "Système" : "Simple")
                    .Append(" ").Append(b.Reference).Append(" du ").Append(b.Date.ToString("dd/MM/yyyy HH:mm", fr)).Append("</h2>");
                foreach (var x in b.Selections)
                {
                    var selection = s.Selections[x.Key];
                    body.Append("<p>").Append(Encode(selection.Market.Event.Name)).Append(" : ").Append(Encode(selection.Name))
                        .Append(" à ").Append(x.Value.ToString("0.00", fr)).Append("</p>");
                }
                body.Append("<p>Mise : ").Append(Amount(b.InitialStake)).Append(ended
                    ? " - Encaissé : " + Amount(b.CashedOut)
                    : " - Gain potentiel : " + Amount(Math.Round(b.Stake * b.Odds, 2))).Append("</p></div>");
            }
            if (bets.Count == 0)
                body.Append(ended ? "<p>Aucun pari terminé.</p>" : "<p>Aucun pari en cours.</p>");
            else if (!ended)
                body.Append("<p><a href=\"#\" onclick=\"AndroidSport.navigateToCashout()\">Cash-out</a></p>");
            if (ended)
                user.EndedBetsSeen = s.Now;
            return Html(title, body.ToString());
        }

        private static string Encode(string text) => text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");

        private static Reply Html(string title, string body) => Reply.Html(new StringBuilder()
            .Append("<!DOCTYPE html><html lang=\"fr\"><head><meta charset=\"utf-8\"><title>").Append(Encode(title))
            .Append("</title></head><body><h1>").Append(Encode(title)).Append("</h1>").Append(body).Append("</body></html>").ToString());
    }
}
