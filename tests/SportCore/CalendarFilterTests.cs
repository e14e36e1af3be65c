/*
 * Checks two calendar filters: the date filter view model's list of days and the message it sends
 * when a day is chosen, and SportApiClientProxy.GetEventsAsync, which builds the request for a day
 * and keeps the events of the chosen sports. The SportHost built at the start of each test resets
 * the container and registers the messenger and translations these classes use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Log;
using Apps.Core.WebApi;
using Cirrious.CrossCore;
using MvvmCross.Plugins.Messenger;
using Sport.Apps.Core.Builders;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.ViewModels;
using Sport.Apps.Core.WebApi;
using Sport.Apps.Core.WebApi.Filters;
using Sport.WebApi.Model;
using Tests.Support;
using Xunit;

namespace Tests.SportCore
{
    /// <summary>
    /// The calendar's filters: the days offered from today, the day chosen, and the events read
    /// for that day and the chosen sports.
    /// </summary>
    [Collection("Mvx")]
    public class CalendarFilterTests
    {
        [Fact]
        public void TheDateFilterOffersDaysFromTodayAndTellsTheChosenDay()
        {
            var host = new SportHost(SportHost.Settings());
            DateFilterClickMessage chosen = null;
            // A strong reference keeps the handler subscribed while the token is held, for the
            // whole test.
            var token = host.Messenger.Subscribe<DateFilterClickMessage>(m => chosen = m, MvxReference.Strong);
            var dates = new SportDateFilterViewModel(new DateFilterBuilder());

            // Start fills the first page of 25 days and selects today without sending any message,
            // so chosen stays null.
            dates.Start();

            Assert.Equal(25, dates.Items.Count);
            Assert.Equal(DateTime.Today, dates.Items.First().Date);
            Assert.Equal(DateTime.Today.AddDays(24), dates.Items.Last().Date);
            Assert.Same(dates.Items.First(), dates.SelectedItem);
            Assert.Null(chosen);

            // The next page follows the last day listed.
            dates.AddDatesPage();
            // The second page adds 25 more days, so index 25 is today plus 25.
            Assert.Equal(50, dates.Items.Count);
            Assert.Equal(DateTime.Today.AddDays(25), dates.Items[25].Date);

            dates.SelectedItem = dates.Items[3];
            // The message has arrived by the time the setter returns, so it can be read on the
            // next line.
            Assert.Equal(DateTime.Today.AddDays(3), chosen.SelectedDate);
            Assert.Equal(3, dates.GetSelectedPosition());
        }

        /// <summary>
        /// Builds an event with only the sport id filled in, which is all that sport filtering
        /// reads.
        /// </summary>
        private static EventVm Event(int id, int sportId)
        {
            return new EventVm { Id = id, Competition = new CompetitionVm { Sport = new SportVm { Id = sportId } } };
        }

        [Fact]
        public async Task EventsAreReadForTheChosenDayAndKeptForTheChosenSports()
        {
            // The host is built only to reset and fill the container; the instance itself is not
            // used.
            new SportHost(SportHost.Settings());
            Mvx.RegisterSingleton<ISelectionVmConverter>(new SelectionVmConverter());
            string asked = null;
            // The fake volatile proxy records the relative URI it is asked for and answers three
            // events, two of sport 1 and one of sport 2.
            var events = Fake<ISportVolatileCachableApiClientProxy>.Make().On("GetAsync", args =>
            {
                asked = ((IHttpRequestDescriptor)args[0]).FormatRelativeUri();
                return Task.FromResult(new List<EventVm> { Event(1, 1), Event(2, 2), Event(3, 1) });
            });
            var api = new SportApiClientProxy(events.Object, Fake<ISportStaticCachableApiClientProxy>.Make().Object,
                Fake<ISportDataRepository>.Make().Object, Fake<ILogger>.Make().Object);
            // The date carries a time of day, 18:30, which the request below leaves out.
            var filter = new EventsFilterProperties
            {
                Date = new DateTime(2024, 5, 31, 18, 30, 0).ToFilterFormattedString(),
                SportIds = new List<int> { 1 }
            };

            var found = await api.GetEventsAsync(CancellationToken.None, false, filter);

            // Only the day goes into the query string.
            Assert.StartsWith("events?Date=2024-05-31&", asked);
            // The event of sport 2 is dropped and the order of the others is kept.
            Assert.Equal(new[] { 1, 3 }, found.Select(e => e.Id));
        }
    }
}
