namespace Sport.Business.Enumerations.Translations
{
    /// <summary>
    /// Translation keys for the main front end. Each number is the key used to fetch display text,
    /// and the inline comments show the label text.
    /// </summary>
    public enum SportTranslationKeys
    {
        /// <summary>
        /// Home box titles.
        /// </summary>
        BoxLastminutes = 7380,
        BoxPopulars = 7382,
        BoxFavorites = 7498,
        /// <summary>
        /// Two different keys are used for the periodic wagering limit message: one when the first
        /// bet hits the limit, one otherwise.
        /// </summary>
        LegalPeriodicWageringLimitExceededFirstBet = 1697804, /*';* Vous avez atteint la limite de mises autorisées pour cette période."*/
        LegalPeriodicWageringLimitExceeded = 1681003, /*';* Vous avez atteint la limite de mises autorisées pour cette période."*/
        LegalMaximumStakeLimitExceeded = 7374,
        Lap = 168078, /*Tour*/
        /// <summary>
        /// Period labels. These values must stay equal to the matching PeriodTypes members, because
        /// period values are used as keys here.
        /// </summary>
        ExtraTime = 15491, /*Prolongations*/
        EndOfExtraTime = 15492,  /*Fin Prolongation*/
        EndOfRegularTime = 15493, /*Fin temps r*/
        FirstHalf = 15494, /*1ère période*/
        HalfTime = 15495, /*Mi-temps*/
        PenaltyShootout = 15498, /*Tirs*/
        SecondHalf = 15500, /*2e demi-temps*/
        FirstSet = 33340, /*1er set*/
        SecondSet = 33341, /*2e set*/
        ThirdSet = 33342, /*3e set*/
        FourthSet = 33343, /*4e set*/
        FifthSet = 33344, /*5e set*/
        FirstQuarter = 138659, /*1er quart temps*/
        SecondQuarter = 138660, /*2 quart temps*/
        ThirdQuarter = 138661, /*3 quart temps*/
        FourthQuarter = 138662, /*4 quart temps*/
        FirstPeriodHockey = 157120, /*1er tiers*/
        SecondPeriodHockey = 157121, /*2e tiers*/
        ThirdPeriodHockey = 157122, /*3e tiers*/
        ExtraTime1 = 157123, /*prolongations- 1ère*/
        ExtraTime2 = 157124, /*prolongations- 2ème*/
        ExtraTime3 = 157125, /*prolongations- 3ème*/
        ExtraTime4 = 157126, /*prolongations- 4ème*/
        ExtraTime5 = 157127, /*prolongations- 5ème*/        
        EndOfFirstPeriodHockey = 158656, /*Fin 1er tiers*/
        EndOfSecondPeriodHockey = 158657, /*Fin 2e tiers*/
        EndOfFirstQuarter = 191599, /*Fin 1er quart temps*/
        EndOfSecondQuarter = 191600, /*Fin 2e quart temps*/
        EndOfThirdQuarter = 191601, /*Fin 3e quart temps*/
        EndOfFourthQuarter = 191602, /*Fin 4e quart temps*/
        EndOfExtraTime1 = 193059, /*fin de prolongacion 1*/
        EndOfExtraTime2 = 193060, /*fin de prolongacion 2*/
        ExtraTimeFirstHalf = 634627, /*premiere periode de prolongation*/
        ExtraTimeSecondHalf = 634628, /*seconde periode de prolongation*/
        ExtraTimeHockey = 1483928, /*prolongations*/
        /// <summary>
        /// Start time and suspension labels.
        /// </summary>
        Racestartat = 170662, /*course prend Ø à*/
        Matchstartat = 15497, /*match prend ø à*/
        ResxRaceSuspended = 722806, /*RaceSuspended*/
        SuspendedMatch = 54416, /*SuspendedMatch*/
        SuspendedEvent = 136856, /*SuspendedEvent*/
        /// <summary>
        /// Tennis point mentions. Numbered variants (Two, Three and so on) carry the count of
        /// points in the label. The keys are not contiguous: TenMatchpointSeven onward jump to
        /// 170806.
        /// </summary>
        ResxDeuceTennis = 736454, /*DeuceTennis*/
        TenGamepoint = 168631, /*Jeu*/
        TenGamepointTwo = 168632, /*Jeu 1*/
        TenGamepointThree = 168633, /*Jeu 2*/
        ResxDeuceMixTennis = 753602, /*DeuceMixTennis*/
        TenBreakpoint = 168634, /*Balle de Break*/
        TenBreakpointTwo = 168635, /*Balle de Break 1*/
        TenBreakpointThree = 168636, /*Balle de Break 2*/
        TenSetpoint = 168637, /*Balle de Set*/
        TenSetpointTwo = 168638, /*Balle de  -- Set 1*/
        TenSetpointThree = 168639, /*Balle de -- Set 2*/
        TenSetpointFour = 168640, /*Balle de  -- Set 3*/
        TenSetpointFive = 168641, /*Balle de -- Set 4*/
        TenSetpointSix = 168642, /*Balle de -- Set 5*/
        TenMatchpoint = 168643, /*Balle de Match*/
        TenMatchpointTwo = 168644, /*Balle de Match 1*/
        TenMatchpointThree = 168645, /*Balle de Match 2*/
        TenMatchpointFour = 168646, /*Balle de Match 3*/
        TenMatchpointFive = 168647, /*Balle de Match 4*/
        TenMatchpointSix = 168648, /*Balle de Match 5*/
        TenMatchpointSeven = 170806, /*Balle de Match 6*/
        TenMatchpointHeight = 170809, /*Balle de Match 7*/
        TenMatchpointNine = 170810, /*Balle de Match 8*/
        TenChamppoint = 168649, /*Balle de Championat*/
        TenChamppointTwo = 168650, /*Balle de Championat 1*/
        TenChamppointThree = 168651, /*Balle de Championat 2*/
        TenChamppointFour = 168652, /*Balle de Championat 3*/
        TenChamppointFive = 168653, /*Balle de Championat 4*/
        TenChamppointSix = 168654, /*Balle de Championat 5*/
        LvtenCurrentPoint = 680246, /*point en cours*/
        /// <summary>
        /// Tie-break labels, matching TennisPointMention.
        /// </summary>
        Tiebreak = 55185, /*Tiebreak*/
        SuperTieBreak = 170663, /*Super Tie-break*/
        /// <summary>
        /// Volleyball pairs with plural and singular labels. The singular keys 712789, 712791 and
        /// 712816 are the values of VolleyballSetPointMention.
        /// </summary>
        VolleySet = 712788, /*Sets*/
        VolleySets = 712789, /*Set*/ /*Point pour VOLLEYBALL set*/
        VolleyMatch = 712790, /*Matchs*/
        VolleyMatchs = 712791, /*Match*/ /*Point pour VOLLEYBALL*/
        VolleyChampionShip = 712815, /*Championnats*/
        VolleyChampionShips = 712816, /*Championnat*/ /*Point pour VOLLEYBALL*/
        /// <summary>
        /// Bet history and result labels.
        /// </summary>
        FinalScore = 1499621, /*Score final*/
        Reference = 8283,
        PotentialWinningsWithSemicolon = 7075,
        Winnings = 8293,
        OngoingStakes = 13629,
        EndedStakes = 13630,
        NoOngoingStakes = 13640,
        NoEndedStakes = 632384,
        NoResult = 7000,
        Won = 7749,
        Lost = 7746,
        Result = 8295,
        MultipleBet = 8292,
        Bets = 7893,
        SeeDetail = 1164700,
        HideDetail = 1164701,
        /// <summary>
        /// Betting slip validation and error messages. Several members reuse a key from the mobile
        /// enum under the same name, but not all do.
        /// </summary>
        BelowLowOddsLimitErrorOnSelecting = 1442008,
        CombiImpossCoteMaxiErr = 7483,
        MinimumStakeAmount = 7425,
        MaximumStakeAmount = 7417,
        Single = 80041,
        Multiple = 7821,
        SystemStake = 51288,
        Odds = 1317664,
        OddsWithSemicolon = 7289,
        SelectAll = 853180,
        StakePerBet = 51854,
        StakeWithSemicolon = 7293,
        CombiImpossNobet = 13080,
        CombiImpossLegameOne = 629362,
        CombineClassic = 51290,
        CombineShort = 7292,
        UnManagedError = 15527,
        UserBalanceTooLow = 7493,
        WrongStake = 1353008,
        NoBetToPlace = 680904,
        SelectionOddsChanged = 7464,
        InvalidMarketStatus = 7471,
        BeyondUserBetLimit = 7424,
        BeyondMaxStakeLimit = 10865,
        UserCannotBet = 88738,
        BeyondFrUserDailyBetLimit = 434761,
        BeyondUserMonthlyLossLimit = 7392,
        BeyondUserWeeklyLossLimit = 7379,
        BeyondMaxWinningLimit = 7432,
        BelowCurrencyMinBetLimit = 7455,
        BonusNotValid = 1650354,
        /// <summary>
        /// In-play labels for hockey and Formula 1.
        /// </summary>
        Powerplay = 157165, /*Powerplay*/
        Twominpenalties = 157339, /*2 min de penalité*/
        Lapstogo = 167969, /*Tours à faire*/
        Position = 167966, /*Position*/
        Timeretired = 167967, /*Heure de l'abandon*/
        Driver = 167951, /*Pilote*/
        Fastestlap = 167968, /*FastestLap*/
        Seconds = 168060, /*Secondes*/
        Laps = 168079, /*Tours*/
        ResxSafetyCar = 722807, /*SafetyCar*/
        /// <summary>
        /// Menu and navigation labels.
        /// </summary>
        MenuEndedBets = 796471, /*Terminés*/
        MenuMailBox = 1577472, /*Boite Aux lettres*/
        MenuFavorites = 1230299, /*Mes Favoris*/
        SeeMore = 757054, /*Voir plus*/
        SeeMoreBets = 12717,
        SeeMoreLive = 32201,
        HiddBetList = 798208, /*Cacher les paris à venir*/
        NoContent = 796648, /*Contenu en cours d'élaboration*/
        BetRadarSource = 1504220, /*Statistiques par*/
        BetSuspended = 7899, /*suspendu*/
        AllMarkets = 797627, /*Tous*/
        LblBetTotal = 175511, /*Total :*/
        BtnOk = 179193, /*OK*/
        BtnBetAgain = 1629054, /*Placer un nouveau pari*/
        MenuInformation = 26395, /*Informations*/
        ConfirmationTitle = 1474197, /*Votre pari a été pris en compte*/
        Closed = 7904,
        Comments = 159755,
        BettingSlipMaxSelection = 1353007, /*erreur sur le nb de sélections autorisées*/
        BettingSlipErrorMaxOSelections = 7248, /*nombre de sélections maximum autorisées*/
        BetNow = 177797, /*Je joue*/
        BetRightNow = 788792, /*Pari maintenant*/
        Outrights = 1561373, /*À tout résultat*/
        Slips = 1376157, /*Tickets*/
        /// <summary>
        /// Tennis statistics labels. These keys differ from the similarly named ones in
        /// SportMobileTranslationKeys.
        /// </summary>
        TennisBreakPointsSaved = 1602296, /*BreakPointsSaved*/
        TennisServiceGames = 1602310, /*ServiceGames*/
        TennisBreakPointsWon = 1602311, /*BreakPointsWon*/
        TennisReturnGames = 1602312, /*ReturnGames*/
        TennisServicePointWon = 1602313, /*ServicePointsWon*/
        TennisReturnPointsWon = 1602314, /*ReturnPointsWon*/
        TennisTotalPointsWon = 1602315, /*TotalPointsWon*/
        TennisMaxGamesInRow = 1602316, /*MaxGamesInRow*/
        TennisMaxPointsInRow = 1602317, /*MaxPointsInRow*/
        TennisDoubleFaults = 1602318, /*DoubleFaults*/
        TennisAcesTeam = 1602319, /*Aces*/
        TennisServiceGamesWon = 1611625, /*ServiceGamesWon*/
        TennisReturnGamesWon = 1611626, /*ReturnGamesWon*/
        TennisFirstService = 1622640, /*FirstService*/
        TennisFirstServiceWon = 1622641, /*FirstServicePointsWon*/
        TennisSecondServiceWon = 1622642, /*SecondServicePointsWon*/
        TennisFirstReturnPointsWon = 1622643, /*FirstReturnPointsWon*/
        TennisSecondReturnPointsWon = 1622644, /* SecondReturnPointsWon */
        /// <summary>
        /// Pop-up and redirect messages.
        /// </summary>
        Cancel = 7644, /*Annuler*/
        Delete = 60778, /*Supprimer*/
        RedirectEventNotEvailable = 7121, /*Erreur Événement non disponible*/
        RedirectCompetitionNotEvailable = 7783, /* Erreur Compétition non disponibleer */
        PopUpTitleError = 7363, /* Erreur */
        PopUpBtnClose = 7460, /* Fermer */
        ChooseASport = 1414038, /*Cliquez Pour Choisir un Sport*/
        /// <summary>
        /// Time unit abbreviations. WordHours and WordDays are separate keys with similar text.
        /// </summary>
        DayAbrev = 7443, /*j*/
        HourAbrev = 7378, /*h*/
        MinuteAbrev = 7491, /*m*/
        SecondAbrev = 150927, /*s*/
        AlertsSideMenuItem = 1657390, /*Alertes*/
        KeyboardCustomValidate = 1667727,
        KeyboardCustomOtherAmount = 1667728,
        KeyboardCustomStakes = 1667729,
        WordHours = 1697578, /* h */
        WordDays = 1697577, /* j */
        Draw = 147119,
        Ok = 770590,
        ReasonsToBetCount = 1501312,
        OneReasonToBet = 1664824,
        BetradarStatistic = 1504219,
        BetradarFacts = 1504218,
        /// <summary>
        /// Cash-out history labels.
        /// </summary>
        CashedOut = 1781102,
        RemainingStake = 1781104,
        CashOutHistory = 1781106,
        StakeUsed = 1781107,
        CashOutAmount = 1781108,
        MyCashoutBets = 1788057,
        CashedOutStake = 1781109,
        CashOutWinnings = 1781733,
        TotalStake = 1791154,
        TotalCashOutAndWinnings = 1791155,
        AvailableBetsCountLabel = 1854521,
        ContextualizedPromotionMoreInfo = 1854503,
        ContextualizedPromotionMore = 1857396,
        NoSearchResults = 1863955,
        SearchFieldPlaceHolder = 1881639,
        Competitions = 1414096,
        Matches = 1863954,
        AvailableSingleBetLabel = 1872951,
        /// <summary>
        /// Calendar filter and sort labels.
        /// </summary>
        CalendarSportFiltersSelectAll = 1886526,
        CalendarSportFiltersUnselectAll = 1886527,
        CalendarTypesOfBets = 1888140,
        CalendarSelectOneSport = 1888141,
        CalendarEligibleBetAt = 1888142,//Paris éligibles le
        CalendarSortBy = 1414093,
        CalendarLive = 1414329,
        CalendarLowestOdd = 1485941,
        CalendarHighestOdd = 1485942,
        CombiPlusLabel = 1647159,
        CashoutLabel = 1777027,
        Date = 8285, /*Date*/
        /// <summary>
        /// Betting slip, cash-out and wallet messages with no earlier key.
        /// </summary>
        BettingSlip_LowOdd_Message = 1900001,
        BettingSlip_MultipleValidity_InvalidMultipleOdds = 1900002,
        WageringLimitAlreadyReached = 1900003,
        WageringLimit_Labels_PanelFrequencyPlural = 1900004,
        WageringLimit_Labels_PanelFrequencySingular = 1900005,
        CombinationNotAllowed = 1900006,
        Combinations = 1900007,
        Clear = 1900008,
        NoText = 1900009,
        ChoseAlternative_ErrMessage = 1900010,
        Error_Message = 1900011,
        LineBetTypeCashOutBetCard = 1900012,
        MultipleBetTypeCashOutBetCard = 1900013,
        CashOutAmountChanged = 1900014,
        ServiceError = 1900015,
        BetAccountLocked = 1900016,
        NoWalletId = 1900017,
        ErrorCreatingWalletTransaction = 1900018,
        NoWalletAccountOrValidationError = 1900019,
        WalletAccountLocked = 1900020,
        WalletAccountLocalExposureLimitReached = 1900021,
        WalletLimitsReached = 1900022,
        WalletPaymentInvalid = 1900023,
        WalletUnknownError = 1900024
    }
}
