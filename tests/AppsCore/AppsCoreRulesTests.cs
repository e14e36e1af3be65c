/*
 * Exercises shared app-core pieces with fakes in place of the network, file store and logger: a
 * cache that must not keep a failed answer, a timestamped file storage whose entries expire and
 * can be revived, a batch client that merges uncached requests into one multipart POST, input
 * masks, an async command, a snackbar queue and empty marketing settings. Each test builds its own
 * objects, so they share no state except the thread's synchronization context, which the command
 * test restores after use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Ui.InputMask;
using Apps.Core.Log;
using Apps.Core.Tasks;
using Apps.Core.WebApi;
using Apps.Core.WebApi.BatchRequests;
using Apps.Core.WebApi.CacheHttpAsync;
using MvvmCross.Plugins.File;
using Tests.Support;
using Xunit;

namespace Tests.AppsCore
{
    /// <summary>
    /// 002's rules: the timestamped API cache, the multipart batch request, the input masks, the
    /// commands, the snackbar queue and the empty marketing settings.
    /// </summary>
    public class AppsCoreRulesTests
    {
        /// <summary>
        /// Keys are composed as "fr#" plus the first argument, so stored entries are named per key
        /// with that prefix.
        /// </summary>
        private class Storage : TimestampedDataFileStorage
        {
            public Storage(IMvxFileStore store)
                : base("test", store, Fake<ITimestampedDataProvider>.Make().Object, Fake<ITimestampedDataKeyComposer>.Make().On("ComposeKey", a => "fr#" + a[0]).Object, Fake<ILogger>.Make().Object)
            {
            }
        }

        [Fact]
        public async Task AFailedAnswerIsAskedForAgainOnTheNextRequest()
        {
            // The first request gets a 500 and the second a 200; a null then non-null result shows
            // the failed answer was not kept in the cache.
            var statuses = new Queue<HttpStatusCode>(new[] { HttpStatusCode.InternalServerError, HttpStatusCode.OK });
            var client = Fake<IHttpClientWrapper>.Make()
                .On("SendAsync", a => Task.FromResult(new HttpResponseMessage(statuses.Dequeue()) { Content = new StringContent("[]") })).Object;
            var cache = new TimestampedCacheAsync(client, Fake<ILogger>.Make().Object);
            var sports = new CacheHttpRequestDescriptor("http://127.0.0.1/sport/api/", "sports", 60000, typeof(string));

            Assert.Null(await cache[sports]);
            Assert.NotNull(await cache[sports]);
        }

        [Fact]
        public async Task CachedAnswerIsServedUntilItsDurationEndsThenOnlyResurrected()
        {
            // The MvvmCross container and its JSON serializer are registered before the storage is
            // made; the storage writes under a fresh temporary folder so runs never share files.
            Cirrious.CrossCore.IoC.MvxSimpleIoCContainer.Initialize();
            Cirrious.CrossCore.Mvx.RegisterSingleton<Cirrious.CrossCore.Platform.IMvxTextSerializer>(new MvvmCross.Plugins.Json.MvxJsonConverter());
            var storage = new Storage(new MvxFileStore(Path.Combine(Path.GetTempPath(), "cache-" + Guid.NewGuid())));

            // With durations of 60000 and 1, the 200 ms wait leaves "sports" current and "lives"
            // expired.
            await storage.StoreJsonAsync("sports", 60000, "[1]");
            await storage.StoreJsonAsync("lives", 1, "[2]");
            await Task.Delay(200);

            Assert.Equal("[1]", await storage.GetStoredJsonAsync("sports", CancellationToken.None));
            Assert.Null(await storage.GetStoredJsonAsync("lives", CancellationToken.None));
            // Reviving "lives" with a 60000 duration returns its old JSON and makes it current
            // again, so it still reads back after another 200 ms.
            Assert.Equal("[2]", await storage.ResurectStoredJsonAsync("lives", 60000, CancellationToken.None));
            await Task.Delay(200);
            Assert.Equal("[2]", await storage.GetStoredJsonAsync("lives", CancellationToken.None));
            Assert.Null(await storage.GetStoredJsonAsync("unknown", CancellationToken.None));
        }

        private class SportBatch : BatchRequestApiClient
        {
            public SportBatch(IApiClientFactory factory, ICachableApiClientProxy proxy)
                : base(factory, proxy, Fake<IErrorHandler>.Make().Object, Fake<IAsyncHelper>.Make().Object)
            {
            }

            /// <summary>
            /// Forces the batch path on, so several requests are merged instead of being sent one
            /// by one.
            /// </summary>
            protected override bool UseBatchRequests { get { return true; } }
        }

        [Fact]
        public async Task UncachedRequestsGoOutAsOneMultipartBatchAndAnswersFillTheirSlots()
        {
            HttpRequestMessage sent = null;
            // Answers each inner request of the multipart body with a JSON string holding its own
            // path, so each slot of the reply shows which request filled it.
            Func<HttpRequestMessage, Task<HttpResponseMessage>> batchServer = async request =>
            {
                sent = request;
                var parts = await request.Content.ReadAsMultipartAsync();
                var answer = new MultipartContent("mixed");
                foreach (var part in parts.Contents)
                {
                    var inner = await part.ReadAsHttpRequestMessageAsync();
                    answer.Add(new HttpMessageContent(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent("\"" + inner.RequestUri.AbsolutePath + "\"") }));
                }
                return new HttpResponseMessage(HttpStatusCode.OK) { Content = answer };
            };
            var client = Fake<IApiClient>.Make().On("SendAsync", a => batchServer((HttpRequestMessage)a[0])).Object;
            var factory = Fake<IApiClientFactory>.Make().Set("BaseUri", new Uri("http://127.0.0.1/sport/api/")).On("Create", a => client).Object;
            // Only "tax" has a stored answer; "sports" and "menu" get null, so only those two
            // should go out in the batch.
            var proxy = Fake<ICachableApiClientProxy>.Make()
                .On("GetStoredJsonAsync", a => Task.FromResult(((IHttpRequestDescriptor)a[0]).RelativeUri == "tax" ? "\"cached\"" : null))
                .On("StoreJsonHttpContentAsync", a => ((HttpContent)a[2]).ReadAsStringAsync()).Object;
            var batch = new SimpleBatchRequest(new HttpRequestDescriptor("sports", 0, typeof(string)), new HttpRequestDescriptor("tax", 0, typeof(string)), new HttpRequestDescriptor("menu", 0, typeof(string)));

            var response = await new SportBatch(factory, proxy).SendAsync(batch, CancellationToken.None);

            // One POST to the base address plus "batch"; slots keep the order of the descriptors,
            // with slot 1 filled from the cache rather than the network.
            Assert.Equal(HttpMethod.Post, sent.Method);
            Assert.Equal("http://127.0.0.1/sport/api/batch", sent.RequestUri.ToString());
            Assert.Equal("/sport/api/sports", await response.ReadContentAndDeserializeResponseAsync<string>(0));
            Assert.Equal("cached", await response.ReadContentAndDeserializeResponseAsync<string>(1));
            Assert.Equal("/sport/api/menu", await response.ReadContentAndDeserializeResponseAsync<string>(2));
        }

        /// <summary>
        /// Records what the mask watcher writes back: text, cursor and placeholder.
        /// </summary>
        private class Field : IMaskedInputField
        {
            public string TextValue { get; set; }
            public int TextLength { get { return TextValue.Length; } }
            public bool DeleteKeyPressed { get; set; }
            public int CursorPosition { get; set; }
            public string PlaceHolder;
            public void SetPlaceHolder(string value) { PlaceHolder = value; }
            public void SetCursor(int position) { CursorPosition = position; }
            public void SetText(string value) { TextValue = value; }
        }

        /// <summary>
        /// Digits fill the day, month and year around the slashes; in "0a1" the letter is dropped
        /// and "01" fills the day, leaving the rest as placeholder; empty input shows the whole
        /// placeholder.
        /// </summary>
        [Theory]
        [InlineData("01022020", "01/02/2020")]
        [InlineData("0a1", "01/mm/aaaa")]
        [InlineData("", "jj/mm/aaaa")]
        public void BirthDateMaskPlacesDigitsAroundItsSeparators(string typed, string expected)
        {
            Assert.Equal(expected, TextMaskElement.Create(TextMask.FrDateMask, typed).Text);
        }

        [Fact]
        public void TypingIntoAMaskedFieldSkipsTheCursorOverSeparators()
        {
            var field = new Field { TextValue = "", CursorPosition = 0 };
            var watcher = new MaskedTextWatcher(new DigitOnlyIbanTextMask("PT50", IbanTextMask.Pattern.PT), field);
            // The placeholder is already set once the watcher is constructed, before any text
            // changes.
            Assert.Equal(IbanTextMask.Pattern.PT, field.PlaceHolder);

            field.TextValue = "12";
            field.CursorPosition = 2;
            watcher.AfterTextChanged(field);
            // Two digits fill the first group, the rest stays as placeholder, and the cursor moves
            // from 2 to 3, past the dash.
            Assert.Equal("12-____-____-____-____-____-_", field.TextValue);
            Assert.Equal(3, field.CursorPosition);

            field.TextValue = "12AB34";
            field.CursorPosition = 4;
            field.DeleteKeyPressed = false;
            watcher.AfterTextChanged(field);
            // The letters are dropped, so "34" follows the dash after "12".
            Assert.StartsWith("12-34__", field.TextValue);
        }

        [Fact]
        public void TheEmptyMarketingSettingsAreEmptyThroughTheirBaseType()
        {
            MarketingConfiguration configuration = new NullMarketingConfiguration();
            Assert.Equal("", configuration.AppsFlyerKey);
            Assert.Equal("", configuration.FenbeTixPushAppId);
        }

        /// <summary>
        /// Records what reaches the UI thread's context, such as an exception that an async void method lets out.
        /// </summary>
        private class RecordingContext : SynchronizationContext
        {
            public List<Exception> Errors { get; } = new List<Exception>();

            /// <summary>
            /// Runs the callback inline and keeps any exception instead of letting it escape, so
            /// the test can see what an async void method would have raised.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                try { d(state); }
                catch (Exception e) { Errors.Add(e); }
            }
        }

        [Fact]
        public void ACancelledCommandRunReachesNeitherTheContextNorAnError()
        {
            var previous = SynchronizationContext.Current;
            var context = new RecordingContext();
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                // The task is already cancelled; the test expects no recorded error and the
                // command still executable afterwards.
                var command = new AsyncCommand(() => Task.FromCanceled(new CancellationToken(true)));
                command.Execute(null);
                Assert.Empty(context.Errors);
                Assert.True(command.CanExecute(null));
            }
            finally
            {
                // Restores the earlier context so later code on this thread does not post into the
                // recording one.
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        private class Snackbar : NativeSnackbar
        {
            /// <summary>
            /// Starts shown, so a snackbar counts as visible from the moment it is created.
            /// </summary>
            public bool Shown { get; set; } = true;
            public override void Show() => Shown = true;
            public override void Dismiss() => Shown = false;
            public override bool IsShown() => Shown;
            public override int? PopupTimeout() => null;
        }

        private class Snackbars : SnackbarServiceBase
        {
            public List<string> Displayed { get; } = new List<string>();

            public override void DisplayNotification(string message, SnackbarMessageType type, string button, Action callback, int? popupTimeout = 10000)
            {
                Displayed.Add(message + " " + popupTimeout);
                // Each displayed notification becomes the current snackbar, which is shown and
                // blocks the queue behind it.
                CurrentSnackbar = new Snackbar();
            }
        }

        [Fact]
        public void ANotificationQueuedBehindAShownOneIsShownLaterWithItsOwnTimeout()
        {
            var snackbars = new Snackbars();
            // "second" arrives while "first" is shown, so only "first" is displayed at once.
            snackbars.AddNotification("first", popupTimeout: 3000);
            snackbars.AddNotification("second", popupTimeout: 7000);
            Assert.Equal(new[] { "first 3000" }, snackbars.Displayed);

            // Dismissing the current one lets "second" show, keeping its own 7000 timeout rather
            // than the first one's 3000.
            snackbars.DequeueCurrent();
            Assert.Equal(new[] { "first 3000", "second 7000" }, snackbars.Displayed);
        }
    }
}
