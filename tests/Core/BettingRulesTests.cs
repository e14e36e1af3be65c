/*
 * Checks the betting rules through their public entry points: system and classic combinations
 * built from numbered choices, the conflict rule between two choices, odds written in three
 * formats, JSON read into model subclasses through converters, stakes rounded to the cent, and a
 * hockey scoreboard turned into its lite form. Each test builds its own inputs, mostly through
 * Choices. The tests share no instance state; the one shared value is the static
 * SystemTemplate.TranslatedLabel, which SystemAndClassicNames sets. None of the tests calls the
 * others.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Sport.Business.Betting;
using Sport.Business.Enumerations;
using Sport.Business.Enumerations.Extensions;
using Sport.Business.Enumerations.Scoreboards;
using Sport.WebApi.Model;
using Sport.WebApi.Model.Scoreboards;
using Xunit;

namespace Tests.Core
{
    /// <summary>
    /// The rules that a bet rests on: 011's combinations, 012's odds formats and 013's models.
    /// </summary>
    public class BettingRulesTests
    {
        /// <summary>
        /// Numbers the choices from 1 in the order their odds are given, so Choices(2m, 3m) gives
        /// ids 1 and 2 with odds 2 and 3. The ids are what let a test tell one subset from another.
        /// </summary>
        private static List<Choice> Choices(params decimal[] odds)
        {
            return odds.Select((o, i) => new Choice(i + 1, o)).ToList();
        }

        /// <summary>
        /// Each row gives n choices, a subset size p and the expected number of subsets C(n, p):
        /// C(3,2) = 3, C(4,3) = 4 and C(5,2) = 10.
        /// </summary>
        [Theory]
        [InlineData(3, 2, 3)]
        [InlineData(4, 3, 4)]
        [InlineData(5, 2, 10)]
        public void XYSystemMakesOneStakePerSubset(int nbChoices, int pMin, int expectedStakes)
        {
            // The odds run 1.5, 2.5, 3.5 and so on, one step apart, so no two choices share the
            // same odds.
            var choices = Choices(Enumerable.Range(0, nbChoices).Select(i => 1.5m + i).ToArray());

            var system = SystemCombination.CreateXYSystemCombinations(pMin, choices);

            Assert.Equal(expectedStakes, system.ChoicesCombinations.Count);
            // The template's own count for n choices must match the subsets actually built, so the
            // formula and the enumeration check each other.
            Assert.Equal(expectedStakes, system.Template.GetNbChoicesCombinations(nbChoices));
            Assert.All(system.ChoicesCombinations, c => Assert.Equal(pMin, c.Choices.Count));
            // Each subset's ids are joined into a key such as "1,3". Counting the distinct keys
            // proves that no subset is built twice.
            var distinct = system.ChoicesCombinations.Select(c => string.Join(",", c.Choices.Select(x => x.ChoiceId))).Distinct();
            Assert.Equal(expectedStakes, distinct.Count());
        }

        [Fact]
        public void SystemOutsideItsBoundsIsRefused()
        {
            // Three choices taken three at a time, and two taken two at a time, are both refused:
            // the result is null, not an empty system.
            Assert.Null(SystemCombination.CreateXYSystemCombinations(3, Choices(2m, 2m, 2m)));
            Assert.Null(SystemCombination.CreateXYSystemCombinations(2, Choices(2m, 2m)));
        }

        [Fact]
        public void FullCoverSystemsOfFourAreYankeeThenLucky15()
        {
            // Builds every system that four choices allow; the test then picks two of them by
            // template code.
            var all = SystemCombination.CreateAllSystemCombinations(Choices(1.5m, 2m, 2.5m, 3m));

            var yankee = all.Single(s => s.Template.Code == "System24");
            var lucky = all.Single(s => s.Template.Code == "System14");
            // Yankee's 11 stakes are C(4,2) + C(4,3) + C(4,4) = 6 + 4 + 1. Lucky 15 adds the four
            // singles: 4 + 11 = 15.
            Assert.Equal(11, yankee.ChoicesCombinations.Count);
            Assert.Equal(15, lucky.ChoicesCombinations.Count);
            // Lucky 15's total splits into 4 single stakes and 11 classic ones, which add up to
            // its 15 combinations.
            Assert.Equal(4, lucky.Template.GetNbSimpleCombinations(4));
            Assert.Equal(11, lucky.Template.GetNbClassicCombinations(4));
        }

        [Fact]
        public void SystemAndClassicNames()
        {
            // TranslatedLabel is static, so the label set here stays in force for any later test
            // in the same process.
            SystemTemplate.TranslatedLabel = "Système";
            // A plain system is named from the label and from its subset size over the number of
            // choices. System24 on four choices has a fixed name of its own.
            Assert.Equal("Système 2/3", EvsavelSystems.System2.FormatName(3));
            Assert.Equal("Yankee", EvsavelSystems.System24.FormatName(4));

            var multiple = ClassicCombination.CreateClassicCombination(new ClassicCombinationTemplate("Multiple", "Combiné"), Choices(1.5m, 2m, 3m));
            Assert.Equal("Combiné", multiple.Template.FormatName(3));
            Assert.Equal("Multiple", multiple.Template.Code);
            Assert.Single(multiple.ChoicesCombinations);
            // A multiple's best odds are the product of all its choices: 1.5 × 2 × 3 = 9.
            Assert.Equal(9m, multiple.MaxWinningOdds);
        }

        [Fact]
        public void MultipleRefusesTwoChoicesOfOneEvent()
        {
            // home and draw share their second and third arguments. other differs in both.
            // topSimple shares only the third argument with home and has its first flag set.
            var home = new CombinableChoice(1, 10, 100, 2m, "", "", "", false, false);
            var draw = new CombinableChoice(2, 10, 100, 3m, "", "", "", false, false);
            var other = new CombinableChoice(3, 11, 101, 1.8m, "", "", "", false, false);
            var topSimple = new CombinableChoice(4, 12, 100, 1.8m, "", "", "", true, false);

            // Only the pair sharing both values conflicts. Sharing the third value alone, as
            // topSimple does, is not a conflict, and a choice never conflicts with itself.
            Assert.True(home.IsConflictingWith(draw));
            Assert.False(home.IsConflictingWith(other));
            Assert.False(home.IsConflictingWith(topSimple));
            Assert.False(home.IsConflictingWith(home));
        }

        /// <summary>
        /// 1.239 gives "1.23", so EU odds are cut, not rounded. UK writes odds minus one as a
        /// fraction: 2.5 gives 3/2 and 1.5 gives 1/2. For US odds, 2.5 gives (2.5 − 1) × 100 = 150
        /// and 1.5 gives −100 / 0.5 = −200. Odds of 1 give "---", and 1000 is written without
        /// decimals.
        /// </summary>
        [Theory]
        [InlineData(2.5, OddsFormat.Eu, ",", "2,50")]
        [InlineData(1.239, OddsFormat.Eu, ".", "1.23")]
        [InlineData(2.5, OddsFormat.Uk, ".", "3/2")]
        [InlineData(1.5, OddsFormat.Uk, ".", "1/2")]
        [InlineData(2.5, OddsFormat.Us, ".", "150")]
        [InlineData(1.5, OddsFormat.Us, ".", "-200")]
        [InlineData(1, OddsFormat.Eu, ".", "---")]
        [InlineData(1000, OddsFormat.Eu, ".", "1000")]
        public void OddsFormats(double odds, OddsFormat format, string separator, string expected)
        {
            // Attribute arguments cannot be decimal in C#, so each row's double is cast to decimal
            // here. The last argument is false in every row.
            Assert.Equal(expected, ((decimal)odds).FormatOdds(format, separator, false));
        }

        [Fact]
        public void PolymorphicModelsAreReadThroughTheirConverters()
        {
            // The first article has "type":0 and a scoreboard with "type":4, which are read as
            // ArticleLiveVm and LiteScoreboardTennis. The second article has no type and is read
            // as the base ArticleVm.
            var json = "[{\"type\":0,\"EventName\":\"A - B\",\"Selections\":[{\"Id\":7,\"Odds\":2.1}],\"Scoreboard\":{\"type\":4,\"LiveId\":3}},{\"EventName\":\"C - D\"}]";
            var settings = new JsonSerializerSettings();
            settings.Converters.Add(new ArticleVmConverter());
            settings.Converters.Add(new SelectionVmConverter());
            settings.Converters.Add(new ScoreboardVmConverter());

            var articles = JsonConvert.DeserializeObject<List<ArticleVm>>(json, settings);

            var live = Assert.IsType<ArticleLiveVm>(articles[0]);
            Assert.IsType<SelectionVm>(live.Selections.Single());
            Assert.Equal(2.1m, live.Selections[0].Odds);
            Assert.IsType<LiteScoreboardTennis>(live.Scoreboard);
            Assert.Equal(3, live.Scoreboard.LiveId);
            Assert.IsType<ArticleVm>(articles[1]);

            // Serialising the list and reading it back with the same converters keeps the event
            // name, so the converters can read what the serializer writes.
            var back = JsonConvert.DeserializeObject<List<ArticleVm>>(JsonConvert.SerializeObject(articles), settings);
            Assert.Equal("A - B", back[0].EventName);
        }

        [Fact]
        public void StakesAreKeptToTheCent()
        {
            // The setters round to two places. 10.005 goes up to 10.01, so the midpoint is not
            // rounded to even (which would give 10.00), and 2.333 becomes 2.33.
            var slip = new BettingSlipVm { MultipleStake = 10.005m, SystemStake = 2.333m };
            Assert.Equal(10.01m, slip.MultipleStake);
            Assert.Equal(2.33m, slip.SystemStake);
        }

        [Fact]
        public void HockeyScoreboardKeepsCurrentAndEndedPeriods()
        {
            // full only holds the values. The factory is given an ice hockey model carrying the
            // same live id, current period score and ended periods.
            var full = new ScoreboardPeriodScoresOnlyVm
            {
                LiveId = 5,
                PeriodType = PeriodTypes.None,
                PeriodScore = new PeriodScoreVm { Score = new ScoreVm { Contestant1 = 1, Contestant2 = 0 } },
                EndedPeriodScores = new[] { new PeriodScoreVm { Score = new ScoreVm { Contestant1 = 2, Contestant2 = 2 } } }
            };

            var lite = (LiteScoreboardPeriodScoresOnly)LiteScoreboardFactory.CreateLiteScoreboard(new ScoreboardIceHockeyVm
            {
                LiveId = full.LiveId, PeriodScore = full.PeriodScore, EndedPeriodScores = full.EndedPeriodScores
            });

            // Hockey is reduced to the PeriodScoresOnly type. The current period's 1–0 gives
            // Contestant1 = 1, and the single ended period's 2–2 gives Contestant2 = 2.
            Assert.Equal(LiteScoreboardType.PeriodScoresOnly, lite.Type);
            Assert.Equal(1, lite.Score.Contestant1);
            Assert.Equal(2, lite.EndedPeriodScores.Single().Contestant2);
        }
    }
}
