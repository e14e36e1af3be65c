/*
 * Classifies contestants as individual or team, generically and per sport; tennis adds a
 * double-team value, None is zero.
 */
namespace Sport.WebApi.Model
{
    public enum ContestantType
    {
        None = 0,
        Individual = 1,
        Team = 2,

        FootballTeam = 3,
        FootballIndividual = 4,

        BasketballTeam = 5,
        BasketballIndividual = 6,

        TennisTeam = 7,
        TennisDoubleTeam = 8,
        TennisIndividual = 9,

        IceHockeyTeam = 10,
        IceHockeyIndividual = 11
    }
}
