namespace Sport.Business.Enumerations.Scoreboards
{
    /// <summary>
    /// Commentary period types available on BetRadar
    /// </summary>
    public enum PeriodTypes
    {
        /// <summary>
        /// Apart from None, each value is a translation key and matches the member of the same name
        /// in SportTranslationKeys. For example, FirstHalf is 15494 in both, so a period can be
        /// cast directly to its label key.
        /// </summary>
        None = 0,

        FirstHalf = 15494, /* firsthalf */

        SecondHalf = 15500, /* secondhalf */

        ExtraTime = 15491, /* extratime */

        PenaltyShootout = 15498, /* penaltyshootout */

        HalfTime = 15495, /* breakhalf */

        EndOfRegularTime = 15493, /* endreg */

        ExtraTimeFirstHalf = 634627, /* extratimefirsth */

        EndOfExtraTime1 = 193059, /* endot1 */

        ExtraTimeSecondHalf = 634628, /* extratimesecondh */

        EndOfExtraTime2 = 193060, /* endot2 */

        EndOfExtraTime = 15492, /* endextratime */

        ExtraTime1 = 157123, /* extratime1 */

        ExtraTime2 = 157124, /* extratime2 */

        ExtraTime3 = 157125, /* extratime3 */

        ExtraTime4 = 157126, /* extratime4 */

        ExtraTime5 = 157127, /* extratime5 */

        FirstSet = 33340, /* firstset */

        SecondSet = 33341, /* secondset */

        ThirdSet = 33342, /* thirdset */

        FourthSet = 33343, /* fourthset */

        FifthSet = 33344, /* fifthset */

        FirstPeriodHockey = 157120, /* firstperiod */

        SecondPeriodHockey = 157121, /* secondperiod */

        ThirdPeriodHockey = 157122, /* thirdperiod */

        /// <summary>
        /// ExtraTimeHockey uses a different key from ExtraTime, even though both comments read
        /// extratime. The two are not interchangeable.
        /// </summary>
        ExtraTimeHockey = 1483928, /* extratime */

        EndOfFirstPeriodHockey = 158656, /* endfirstperiod */

        EndOfSecondPeriodHockey = 158657, /* endsecondperiod */

        FirstQuarter = 138659, /* firstquarter */

        EndOfFirstQuarter = 191599, /* endfirstqtr */

        SecondQuarter = 138660, /* secondquarter */

        EndOfSecondQuarter = 191600, /* endsecondqtr */

        ThirdQuarter = 138661, /* thirdquarter */

        EndOfThirdQuarter = 191601, /* endthirdqtr */

        FourthQuarter = 138662, /* fourthquarter */

        EndOfFourthQuarter = 191602, /* endfourthqtr */


    }
}
