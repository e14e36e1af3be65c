/*
 * Maps member names to the numbers of translation keys, so code can ask for a label by name
 * instead of a raw number. Every member has an explicit value, so the order of members does not
 * matter and inserting one never shifts another; the values are not sorted. No two members here
 * share a number, so turning a number back into a name gives one answer. Several names also exist
 * in SportTranslationKeys. BonusNotValid, NoContent and MyCashoutBets have the same number in
 * both. BetNow, TotalStake, ConfirmationTitle, MinimumStakeAmount and CashoutLabel have different
 * numbers, so the two enums cannot stand in for each other by name.
 */
namespace Sport.Business.Enumerations.Translations
{
    public enum SportMobileTranslationKeys
    {
        /// <summary>
        /// The keys down to SliderSimpleDescription have a trailing comment with their label text.
        /// </summary>
        BetNow = 738219, /*pari maintenant*/
        Outright = 738360, /*À tout résultat*/
        NumberBets = 738244, /*Nombre de paris*/
        TotalStake = 738255, /* total de la mise*/
        PotentialWinnings = 738235, /* Gains potentiels*/

        PreLiveBets = 810626, /* PRE-MATCH*/
        LiveBets = 810630, /* LIVE*/

        BsUpcoming = 1595183, /* Gestion des paris pour BS - Marchés à venir*/
        BsLive = 1595184, /* Gestion des paris pour BS - Marchés live*/

        /// <summary>
        /// The trailing 2 is part of the name, and no member without it exists, so callers must use
        /// this spelling.
        /// </summary>
        SliderMultipleDescription2 = 1588493, /* Traduction slider multiple*/ 
        SliderSystemDescription = 1588494, /* Traduction slider système */
        SliderSimpleDescription = 1588495, /* Traduction slider simple */

        /// <summary>
        /// From here most members have no label comment, so the number is the only link to their
        /// text.
        /// </summary>
        PopularBets = 760122,
        LastMinuteListTitle = 738339,
        BookmarksListTitle = 738257,
        EmptyCart = 1589058,
        PendingBets = 738262,
        MenuPromo = 1473801,
        MenuOthers = 750655,
        MenuLanguages = 738338,
        MenuTopCompetitions = 1297214,
        Selections = 1591489,
        BsMarketsUpdated = 1591572,
        BsMarketsSuspended = 1591573,
        Sports = 738373,
        Calendar = 1326309,
        Grid = 1746277,
        Live = 738370,
        Home = 750657,
        LiveComments = 1593636,
        Stats = 1593637,
        Teams = 1593638,
        Substitutes = 1593639,
        BallPossession = 1593640,
        ShotsOnGoal = 1593641,
        /// <summary>
        /// ShotsOnGoal is 1593641 but ShotsOffGoal is 1593644, so the statistics keys cannot be
        /// found by adding an offset to a base number.
        /// </summary>
        ShotsOffGoal = 1593644,
        FreeKicks = 1593645,
        CornerKicks = 1593646,
        Offsides = 1593647,
        ThrowIns = 1593648,
        GoalkeeperSaves = 1593649,
        GoalKicks = 1593650,
        Fouls = 1593651,
        Breaks = 1593652,
        BreakPoints = 1593653,
        MaxPointsInRow = 1593654,
        MaxGamesInRow = 1593655,
        ServicePointsWon = 1593656,
        ServicePointsLost = 1593657,
        ServiceGamesWon = 1593658,
        ServiceGamesLost = 1593659,
        Play = 1595182,
        NoEventsThisDay = 1341529,
        AllSports = 1603155,
        SingleBet = 1636710,
        SystemBet = 1636712,
        GenericTaxToolTip = 1636714,
        BasicTaxToolTip = 1645225,
        BettingSlipTaxContribution = 1760664,
        AddMoreBetsTaxFreePlural = 1759968,
        AddMoreBetsTaxFreeSingular = 1759970,
        TaxFree = 1759971,
        TaxTooltipIntro = 1762070,
        TaxTooltipFixNoTresholds = 1762073,
        TaxTooltipFixWithThresholds = 1762074,
        /// <summary>
        /// This key is 1765417, while its tooltip neighbours run from 1762070 to 1762081, so the
        /// tax tooltip keys are not one unbroken block.
        /// </summary>
        TaxTooltipEvolutiveStart = 1765417, /*TaxTooltipEvolutiveStartFR*/
        TaxTooltipEvolutiveBetween = 1762075,
        TaxTooltipEvolutiveEnd = 1762080,
        /// <summary>
        /// The member is spelled TaxTooltipaxFreeCondition, and callers must use that spelling.
        /// </summary>
        TaxTooltipaxFreeCondition = 1762081,
        MultipleTooltipBet = 1636857,
        MinimumStakeAmount = 1636907,
        NoContent = 796648,
        PageNotAccessible = 1752523,
        Retry = 1677533,
        BetResults = 1642445,
        StarEndMatch = 1642454,
        ScoreEvolution = 1642455,
        IncludingBonus = 1642676,
        IncludingLimitedBonus = 1667395,
        AddMoreEligibleBetsPlural = 1642677,
        AddMoreEligibleBetsSingular = 1642678,
        MultipleBoostFilter = 1648195,
        IncludingMultipleBoost = 1648297,
        ItMultipleBonusEventNotEligible = 1673125,
        MinimumStakeAmountError = 1674561,
        MaximumPotentialWinningExceeded = 1675264,
        Ticket = 1677195,
        TicketBetHasBeenPlaced = 1677488,
        TicketBetWaitingForValidation = 1677668,
        TicketRemoteGamingCode = 1677489,
        TicketGameAccount = 1677496,
        TicketOperator = 1677497,
        TicketFirstName = 1677499,
        TicketSurname = 1677503,
        TicketFiscalCode = 1677504,
        TicketBetRecap = 1677505,
        TicketTimeStamp = 1727767,
        TicketBetLabel = 1751907,
        TicketResultLabel = 1751912,
        TicketWinLabel = 1751913,
        TicketLoseLabel = 1751914,
        TicketYourPredictionLabel = 1751911,
        ItalyBetClosedDueAamsClosingHours = 1679908,
        ItalyBetClosedDueAamsClosingHoursShort = 1753649,
        ItalyBetClosedDueAamsClosingHoursHeader = 1679947,
        BetClosedDueTechnicalIssue = 1679920,
        BetClosedDueTechnicalIssueHeader = 1680462,
        BonusNotValid = 1650354,
        FiltersCollapsedLabel = 1692845,
        LiveScoreboardCollapsedLabel = 1692858,
        LastLogin = 1687687,
        /// <summary>
        /// Renaming a member changes every reference to it but not its number, so the underscored
        /// names can only change together with their callers.
        /// </summary>
        Register_FirstName = 738532,
        Register_UserName = 738585,
        DocumentsSend = 1595226,
        DocumentsSendIntro = 1667708,
        DocumentsSelection = 1667895,
        DocumentsSendForValidation = 1667900,
        DocumentsValidateAndSend = 1667902,
        DocumentsAddress = 1720111,
        DocumentsMailLabel = 1720625,
        DocumentsMail = 1720626,
        ItAlternativeWayToSendDocument = 1706510,
        DocumentsFaxPhone = 1720712,
        DocumentsInformationLabel = 1718024,
        DocumentsInformationMessage = 1718027,
        ItValidateAccount = 1706523,
        ItDaysLeftForAccountValidation = 1706524,
        ItThanks = 1717033,
        ItDepositConfirmed = 1717034,
        ItAccountValidated = 1717035,
        TicketInfoRegulatorNotification = 1728234,
        CashoutLabel = 1777297,
        MyCashoutBets = 1788057,
        CashoutSliderDescription = 1788783,
        WithInitialStake = 1788784,
        CashoutSuspended = 1790432,
        YouAreAboutCashoutWithInitialStake = 1790711,
        ConfirmToProceed = 1790712,
        CashoutInProgress = 1790713,
        CashoutWithInitialStake = 1790715,
        RemainingStakeWillBe = 1790716,
        SorryCashoutIsNotAvailableAnymore = 1790717,
        SorryCashoutWasSuspended = 1798366,
        SorryOfferHasBeenChanged = 1790718,
        SorryCashoutError = 1798369,
        ChangedOfferInfo = 1790719,
        Confirm = 1792942,
        PleaseWait = 1792947,
        Success = 1792946,
        DontShowConfirmationToProcessed = 1793275,
        RemainingStakeWithSemicolon = 1793576,
        NoCashoutBetsAvailable = 1795163,
        CashoutLoginToSee = 1808416,
        MoreEligibleCashoutBets = 1795165,
        Register_Confirmation_Conclusion = 1804364,
        Status_Self_Excluded = 1808006,
        Please_Remove_Status_Self_Excluded = 1808007,
        ConfirmationTitle = 739529,
        PleaseLoginToSeeYourCashoutBets = 1815150,
        CashBackTotalWarning = 1823687,
        CashBackPartialWarning = 1823691,
        Stake = 1832860,
        CashoutBetsErrorOnLoad = 1841819,
        HomeBetBoxFilterAll = 1857409,
        HomeBetBoxFilterOthersSport = 1857408,
        StreamingErrorMessageUnauthorized = 1863721,
        StreamingLiveVideoTabLabel = 1863722,
        CashoutDisclaimerLabel = 1871461,
        StreamingIconLive = 1874836,
        /// <summary>
        /// Betting slip, tax, cash-out and account labels with no earlier key.
        /// </summary>
        Info = 1900501,
        /// <summary>
        /// From Info through CashoutCalendarLinkText the numbers run without gaps from 1900501 to
        /// 1900519, the highest in this enum.
        /// </summary>
        PleaseTryToLogin = 1900502,
        BetStartBettingError = 1900503,
        BetNotAllowedForYourCountry = 1900504,
        NetAmount = 1900505,
        SimpleNetAmount = 1900506,
        MultipleNetAmount = 1900507,
        /// <summary>
        /// These two names are all upper case, unlike their neighbours; code refers to them by that
        /// spelling.
        /// </summary>
        TAX_INFO_NOT_FREE = 1900508,
        TAX_INFO_BOOST_WITHOUT_FREE_BET = 1900509,
        MobileErrorPenaltyShootoutAdd = 1900510,
        SportMobileBet_Message = 1900511,
        MobCashOutSuccessMesgNew = 1900512,
        MobCashOutInsufficientCreditMsg = 1900513,
        Continue = 1900514,
        TimelineEvent_Stakes = 1900515,
        PartialCashOutBetErrorCodeApiCompletedByOtherDevice = 1900516,
        RG = 1900517,
        Account_ItDocumentsUploadMiseEnDemeure = 1900518,
        CashoutCalendarLinkText = 1900519
    }
}
