// Stand-in for the app's servers: the web pages that the app opens in its web views, under /web/sso/...
// (WebAppBaseUrlGlobal + "sso/..." and WebAppSsoBaseUrlUniverse) and /web/sport/... (WebAppBaseUrlUniverse:
// termsAndConditions, grids-view, LiveHeader/{id}). Small HTML pages made from the data; they hold no
// script, as the app's web views run none.
using System.Linq;
using System.Text;

namespace Server
{
    public static class Pages
    {
        public static Reply Render(Store s, string[] path)
        {
            lock (s)
            {
                var page = path.Length < 2 ? null : Page(s, string.Join("/", path.Skip(1)));
                if (page == null)
                {
                    var missing = Html("Page introuvable", "<p>Cette page n'existe pas.</p>");
                    missing.Status = 404;
                    return missing;
                }
                return page;
            }
        }

        private static Reply Page(Store s, string path)
        {
            // A relative link of a page or banner ("sso/promotion/1") may be read against the sport base.
            if (path.StartsWith("sso/"))
                path = path.Substring(4);
            var segments = path.Split('/');
            switch (segments[0])
            {
                case "message":
                    var message = s.Users.SelectMany(u => u.Messages).FirstOrDefault(m => m.Id.ToString() == segments.Last());
                    return message == null ? null : Html(message.Subject, message.Content);
                case "promotion":
                case "challenge":
                    var promotion = s.Content["promotions"].FirstOrDefault(p => (string)p["Id"] == segments.Last());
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

        private static string Encode(string text) => text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");

        private static Reply Html(string title, string body) => Reply.Html(new StringBuilder()
            .Append("<!DOCTYPE html><html lang=\"fr\"><head><meta charset=\"utf-8\"><title>").Append(Encode(title))
            .Append("</title></head><body><h1>").Append(Encode(title)).Append("</h1>").Append(body).Append("</body></html>").ToString());
    }
}
