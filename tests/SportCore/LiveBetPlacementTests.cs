/*
 * Places a live single through BettingSlipService.PlaceBetAsync against a fake server that
 * records, in order, which of CheckLiveAsync and PlaceBetAsync it answered. LiveSlip builds the
 * host, logs the user in, sets up both fake answers and adds one live pick at odds 2 with a stake
 * of 10. Each test passes in the check result it wants the server to give. The test whose result
 * has 1 as its last argument expects at least about a second between the call and its result, and
 * the encrypted text of that result in the request that is placed.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Sport.Apps.Core.WebApi;
using Sport.WebApi.Model;
using Xunit;

namespace Tests.SportCore
{
    /// <summary>
    /// A live bet is first checked by the server, placed only after the delay the check asks
    /// for, and placed with the encrypted date the check returned.
    /// </summary>
    [Collection("Mvx")]
    public class LiveBetPlacementTests
    {
        /// <summary>
        /// The caller owns steps and placed; the fakes append to them, so the test can read them
        /// after the bet.
        /// </summary>
        private static SportHost LiveSlip(BetResultApi check, List<string> steps, List<BettingSlipVm> placed)
        {
            var host = new SportHost(SportHost.Settings());
            // Sets the Authenticated property of the fake user, which PlaceBetAsync checks before
            // sending anything.
            host.User.Set("Authenticated", true);
            host.Api
                .On(nameof(ISportApiClientProxy.CheckLiveAsync), args =>
                {
                    steps.Add("check");
                    return Task.FromResult(check);
                })
                .On(nameof(ISportApiClientProxy.PlaceBetAsync), args =>
                {
                    steps.Add("place");
                    // args[0] is the request the slip sends for placement.
                    placed.Add((BettingSlipVm)args[0]);
                    return Task.FromResult(new BetResultApi(BetErrorCodeApi.Ok));
                });
            var selection = SportHost.Selection(1, 2m, isLive: true);
            host.Slip.ToggleSelection(selection);
            selection.SimpleStake = 10m;
            return host;
        }

        [Fact]
        public async Task ALiveBetIsCheckedThenPlacedAfterTheDelayWithTheEncryptedDate()
        {
            var steps = new List<string>();
            var placed = new List<BettingSlipVm>();
            var host = LiveSlip(new BetResultApi(BetErrorCodeApi.Ok, "encrypted-date", 1), steps, placed);

            var watch = Stopwatch.StartNew();
            var result = await host.Slip.PlaceBetAsync(CancellationToken.None);

            // 950 rather than 1000 ms leaves room for the timer's resolution.
            Assert.True(watch.ElapsedMilliseconds >= 950);
            Assert.Equal(new[] { "check", "place" }, steps);
            var request = Assert.Single(placed);
            Assert.True(request.IsLive);
            Assert.Equal("encrypted-date", request.EncryptedDate);
            // The single pick's stake of 10 is carried in the request.
            Assert.Equal(10m, Assert.Single(request.Selections).Stake);
            Assert.True(result.IsSuccess);
            Assert.Empty(host.Errors);
        }

        [Fact]
        public async Task ARefusedCheckPlacesNothing()
        {
            var steps = new List<string>();
            var placed = new List<BettingSlipVm>();
            var host = LiveSlip(new BetResultApi(BetErrorCodeApi.SelectionOddsChanged), steps, placed);

            var result = await host.Slip.PlaceBetAsync(CancellationToken.None);

            // The refused check ends the placement, so PlaceBetAsync is never called.
            Assert.Equal(new[] { "check" }, steps);
            Assert.Empty(placed);
            Assert.False(result.IsSuccess);
            // The error code of the check becomes the result of PlaceBetAsync.
            Assert.Equal(BetErrorCodeApi.SelectionOddsChanged, result.ErrorCodeApi);
            Assert.Empty(host.Errors);
        }

        [Fact]
        public async Task NoBetLeavesWithoutAUserOrAStake()
        {
            var steps = new List<string>();
            // The check would pass with no delay, so only the user and the stake can stop these
            // bets.
            var host = LiveSlip(new BetResultApi(BetErrorCodeApi.Ok, "d", 0), steps, new List<BettingSlipVm>());
            host.User.Set("Authenticated", false);

            var anonymous = await host.Slip.PlaceBetAsync(CancellationToken.None);

            host.User.Set("Authenticated", true);
            // With its stake cleared, the slip has nothing to place.
            host.Slip.ClearAllStakes();
            var noStake = await host.Slip.PlaceBetAsync(CancellationToken.None);

            // Neither attempt reached the server, not even the live check.
            Assert.Empty(steps);
            Assert.Equal(BetErrorCodeApi.WrongUser, anonymous.ErrorCodeApi);
            Assert.Equal(BetErrorCodeApi.WrongStake, noStake.ErrorCodeApi);
        }
    }
}
