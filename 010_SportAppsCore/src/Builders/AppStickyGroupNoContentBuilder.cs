/*
 * Builds the sticky group shown for a calendar day with no events. It has a header of the Empty
 * sport type and one line that carries the translated no-events message as HTML text.
 */
using System.Collections.Generic;
using System.Globalization;
using Cirrious.CrossCore.Converters;
using Global.Core.Infrastructure.Converters;
using Global.Core.Infrastructure.Ui.Html;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Calendar;
using Sport.Business.Enumerations.Translations;

namespace Sport.Apps.Core.Builders
{
    public static class AppStickyGroupNoContentBuilder
    {
        public static AppStickyGroup<AppStickyHeader, AppFlatLine> GetAppStickyGroupNoContent()
        {
            var appSportTranslationEmptyCalendar = new AppSportTranslationVm(SportMobileTranslationKeys.NoEventsThisDay, null);
            var translateFromKeyConverter = new TranslateFromKeyConverter();

            // Translates the NoEventsThisDay key through TranslateFromKeyConverter under the
            // default thread culture; the result is then used through ToString.
            object noContenttranslation = translateFromKeyConverter.Convert(appSportTranslationEmptyCalendar, typeof(string), null, CultureInfo.DefaultThreadCurrentCulture);

            // The translated text goes through HtmlExtractedContent, and its Html value, as a
            // string, is what the no-event line shows.
            string htmlTextTranslation = new HtmlExtractedContent(noContenttranslation.ToString()).Html.ToString();
            var emptyCalendarStickyGroup = new AppStickyGroup<AppStickyHeader, AppFlatLine>(new AppStickyHeader() { HeaderIdSportType = FlatHeaderIdSport.Empty }, new List<AppFlatLine>
            {
                new NoEventLine{NoContentTranslation = htmlTextTranslation}
            });

            return emptyCalendarStickyGroup;
        }
    }
}
