/*
 * Maps each channel name to a fixed numeric identifier. Every member sets its value explicitly and
 * values rise in declaration order from 1 to 70, but not every number in that range has a member.
 */
namespace Apps.Core.Enumerations
{
    /// <summary>
    /// The short underlying type means the identifier takes two bytes, and casts to or from short
    /// keep the value unchanged.
    /// </summary>
    public enum ChannelId : short
    { 
        /// <summary>
        /// No member is 0, so default(ChannelId) and any uninitialized field hold a value that
        /// matches no name, and Enum.IsDefined returns false for it.
        /// </summary>
        EvsavelCom = 1,

        EvsavelMobile = 2,

        EvsavelFr = 3,

        EvsavelFrMobile = 4,

        EvsavelIt = 5,
       
        EvsavelFrIPhoneApp = 6,

        EvsavelComAndroidApp = 7,

        EvsavelFrAndroidApp = 8,

        EvsavelFrIPadApp = 9,

        EvsavelItMobile = 10,

        EvsavelItIPhoneApp = 11,

        EvsavelFrLauncherTurf = 12,

        EvsavelItAndroidApp = 13,

        EvsaVelComIPhoneApp = 14, 

        EvsaVelItIPadApp = 15,
       
        /// <summary>
        /// The next member is 18; 17 has no name, so casting 17 to ChannelId gives an unnamed
        /// value.
        /// </summary>
        EvsaVelComIPadApp = 16,

        //The UNDEFINED Channel
        EvsavelComUndefined = 18,

        //The UNDEFINED Channel
        EvsavelFrUndefined = 19,

        //The UNDEFINED Channel
        EvsavelItUndefined = 20,

        EverestPokerCom = 21,

        EverestPokerFr = 22,

        EverestCasinoCom = 23,

        /// <summary>
        /// Values jump from 23 to 27, leaving 24 to 26 unnamed.
        /// </summary>
        ImperialCasinoCom = 27,

        /// <summary>
        /// 28 and 29 are also unnamed.
        /// </summary>
        OblavikCom = 30,

        OblavikComMobile = 31,

        OblavikComAndroidApp = 32,

        OblavikComUndefined = 33,

        MonteCarloCasinoCom = 34,

        EverestPokerFrIphoneApp = 35,

        EverestPokerComIphoneApp = 36,

        EverestPokerFrIPadApp = 37,

        EvsavelPokerFrIphoneApp = 38,

        EvsavelPokerComIphoneApp = 39,

        EvsavelPokerFrIPadApp = 40, 

        OblavikComIphoneApp = 41,

        EverestPokerFrAndroidApp = 42,

        EverestPokerComAndroidApp = 43,

        OblavikComIpadApp = 44,

        EvsavelPokerFrAndroidApp = 45,

        EvsavelPt = 46,

        EvsavelPtMobile = 47,
       
        EvsavelPtAndroidApp = 48,

        EvsavelPtIphoneApp = 49,
      
        EvsavelPtIPadApp = 50,

        EvsavelPtUndefined = 51,

        EvsavelPtPokerIphoneApp = 52,

        EverestPokerFRAndroidTabletApp = 53,

        EvsavelPokerFRAndroidTabletApp = 54,

        MonteCarloCasinoComMobile = 55,

        MonteCarloCasinoComIphoneApp = 56,

        MonteCarloCasinoComAndroidApp = 57,

        EverestCasinoComMobile = 58,

        EverestCasinoComIphoneApp = 59,

        EverestCasinoComIpadApp = 60,

        EverestCasinoComAndroidApp = 61,

        EverestCasinoComAndroidTabletApp = 62,

        MonteCarloCasinoComIpadApp = 63,

        EvsavelPl = 64,

        EvsavelPlMobile = 65,

        EvsavelPlAndroidApp = 66,

        EvsavelPlIphoneApp = 67,
      
        EvsavelPlIPadApp = 68,

        EvsavelPlUndefined = 69,

        EvsavelPlPokerIphoneApp = 70
    }
}
