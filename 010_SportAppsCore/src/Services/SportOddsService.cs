/*
 * Formats decimal odds for display using the user context's odds format and separator, read on
 * every call so preference changes apply without recreating the service.
 */
using System;
using Sport.Apps.Core.Infrastructure;
using Sport.Business.Enumerations.Extensions;

namespace Sport.Apps.Core.Services
{
    public class SportOddsService : ISportOddsService
    {
        private readonly ISportUserContext _sportUserContext;

        public SportOddsService(ISportUserContext sportUserContext)
        {
            // Rejected up front so FormatOdds can read the context without a null check.
            if (sportUserContext == null) throw new ArgumentNullException("sportUserContext");
            _sportUserContext = sportUserContext;
        }

        public string FormatOdds(decimal odds, bool roundOdds)
        {
            return odds.FormatOdds(_sportUserContext.OddsFormat, _sportUserContext.OddsSeparator, roundOdds);
        }
    }
}
