/*
 * Holds the app's translation keys as compile-time string constants, grouped by screen or feature
 * into regions and nested static classes such as Documents, Login, Recap and Transactions. There
 * is no state and no method: a caller reads a constant and uses its string value, so the value,
 * not the member name, is what identifies an entry. Several members share one value, and those
 * members always resolve to the same entry. Because the members are const, C# copies each value
 * into every assembly that uses it at compile time, so a changed value only takes effect in code
 * that is rebuilt.
 */
using Apps.Core.Infrastructure.Mvvm;
using System;

namespace Global.Core.Translation
{
    /// <summary>
    /// Static and made only of const members, so it cannot be instantiated and needs no setup; a
    /// nested key is reached by its full path, for example
    /// TranslationValues.Documents.Italy.Address1 gives "ItDocumentAdress1".
    /// </summary>
    public static class TranslationValues
    {
        #region Universe
        /// <summary>
        /// Clé de traduction commune pour l'univers Global
        /// </summary>
        public const string TranslationUniverseKey = "global";

        /// <summary>
        /// Clé de traduction commune pour les widget/classes du sport
        /// </summary>
        public const string TranslationSportKey = "sport";

        #endregion

        #region RealityCheck


        /// <summary>
        /// The member names drop the underscores that the values keep, so searching the translation
        /// entries needs the value as written.
        /// </summary>
        public const string AamsUserUnauthorizedAlertTitle = "AamsUserUnauthorized_Alert_Title";
        public const string AamsUserUnauthorizedAlertText = "AamsUserUnauthorized_Alert_Text";
        #endregion

        #region ForgottenPassword
        /// <summary>
        /// ForgottenPasswordConfirmationMessage maps to a value ending in ConfirmationText, so a
        /// search by member name will not find its entry.
        /// </summary>
        public const string ForgottenPasswordConfirmationTitle = "ForgottenPassword_ConfirmationTitle";
        public const string ForgottenPasswordConfirmationMessage = "ForgottenPassword_ConfirmationText";
        #endregion

        #region TermsAndCondition
        public const string TAndCRecap_TermsAndConditionsLinkHtml = "TAndCRecap_TermsAndConditionsLinkHtml";
        public const string TAndCRecap_PrivacyPolicyLinkHtml = "TAndCRecap_PrivacyPolicyLinkHtml";
        #endregion

        #region Generics intitulés
        /// <summary>
        /// GenericErrorTitle maps to GenericErrorMessageTitle and GenericInformationTitle to
        /// Popup_Informations, so name and key differ here.
        /// </summary>
        public const string GenericErrorTitle = "GenericErrorMessageTitle";
        public const string GenericErrorMessage = "GenericErrorMessage";
        public const string GenericInformationTitle = "Popup_Informations";
        /// <summary>
        /// ApiNotAvailableText has no Text suffix in its value.
        /// </summary>
        public const string ApiNotAvailableText = "ApiNotAvailable";
        #endregion

        #region Service error
        /// <summary>
        /// A title and message pair kept apart from the generic error keys above, so the two can be
        /// worded differently.
        /// </summary>
        public const string GenericServiceErrorMessageTitle = "GenericServiceErrorMessageTitle";
        public const string GenericServiceErrorMessage = "GenericServiceErrorMessage";
        #endregion Service error

        #region ModalMigration
        /// <summary>
        /// Title, content and button keys for one migration modal, sharing the Migration_pt_ prefix
        /// and differing only by suffix.
        /// </summary>
        public const string Migration_pt_title = "Migration_pt_title";
        public const string Migration_pt_Content = "Migration_pt_Content";
        public const string Migration_pt_btn = "Migration_pt_btn";
        #endregion

        #region Pager
        /// <summary>
        /// PromotionsListTitle holds a value named for the menu bar (MenuBar_Promotions), so any
        /// change to that entry also changes this title.
        /// </summary>
        public const string PromotionsListTitle = "MenuBar_Promotions";
        #endregion

        #region Logged In Balance widget
        public const string PopUpTransactionDesc = "PopUpTransactionDesc"; 
        #endregion

        #region Label in Deposit Page
        /// <summary>
        /// Continue maps to a deposit-page key with an fr_ prefix, so every other use of Continue
        /// gets the deposit page's wording.
        /// </summary>
        public const string Continue = "fr_Deposit_ContinueLabel";
        #endregion


        #region RealityCheck
        /// <summary>
        /// The reality-check key uses the ResponsibleGaming_ prefix while the recent-activity key
        /// uses RealityCheck_, so the two are not found under one prefix.
        /// </summary>
        public const string RealityCheck = "ResponsibleGaming_realityCheck";
        public const string RealityCheckShowActivity = "RealityCheck_RecentActivity";
        #endregion

        #region signIn
        public const string mySignInError_DocRejected = "mySignInError_DocRejected";
        /// <summary>
        /// PtAccountPending holds the same value as UserAccountValidationPending below; both names
        /// resolve to one entry and cannot be worded apart unless one gets a new value.
        /// </summary>
        public const string PtAccountPending = "UserAccountValidationPending";
        #endregion

        #region mytitle widget
        public const string contactUsWidgetTitle = "contactUsWidgetTitle"; 
        #endregion


        #region UnderAcountValidation
        public const string AccountValidationFailure = "AccountValidationFailure";
        /// <summary>
        /// AccountValidationFailureContent carries a _Native suffix in its value that the member
        /// name does not show.
        /// </summary>
        public const string AccountValidationFailureContent = "AccountValidationFailureContent_Native";
        public const string UserAccountValidationPending = "UserAccountValidationPending";
        public const string UserAccountValidationPendingMessage = "UserAccountValidationPendingMessage";
        #endregion

        #region  Popup ValidationSuccessful        
        public const string AccountValidationCongratulationsPopupTitle = "AccountValidationCongratulationsPopupTitle";
        public const string AccountValidationCongratulationsPopupText = "AccountValidationCongratulationsPopupText";
        #endregion

        #region My Bonus
        /// <summary>
        /// Make_A_Deposit maps to MyBonus_MakeDepositButtonText, a key scoped to the bonus screen.
        /// </summary>
        public const string Make_A_Deposit = "MyBonus_MakeDepositButtonText";
        #endregion

        #region Signin_User
        public const string Register_Confirmation_Conclusion = "Register_Confirmation_Conclusion";
        #endregion
        #region Self-Excluded
        /// <summary>
        /// Each of the three self-exclusion keys sits in its own region of the same name; they are
        /// separate entries despite the shared grouping.
        /// </summary>
        public const string Status_Self_Excluded = "Status_Self_Excluded";
        #endregion
        #region Self-Excluded
        public const string Please_Remove_Status_Self_Excluded = "Please_Remove_Status_Self_Excluded";
        #endregion
        #region  Self-Excluded
        public const string  Login_SelfExcluded_Message_Warning = "Login_SelfExcluded_Message_Warning";
        #endregion

        /// <summary>
        /// These two restriction keys are outside any region and belong to no nested class.
        /// </summary>
        public const string BettingRestrictedMessage = "BettingRestrictedMessage";
        public const string PT_RestrictedAccess ="PT_RestrictedAccess";
        #region ValidateAccount
        /// <summary>
        /// One error key each for IBAN, bank and BIC, so each field's message has its own entry.
        /// </summary>
        public const string RegulationIbanError = "RegulationIbanError";
        public const string RegulationBankError = "RegulationBankError";
        public const string RegulationBicError = "RegulationBicError";
        #endregion
        #region Auto disconnect
        /// <summary>
        /// Title and Message map to the short keys Disconnect and Inactivity.
        /// </summary>
        public static class AutoLogout
        {
            public const string Title = "Disconnect";
            public const string Message = "Inactivity";
        } 
        #endregion
        #region Documents
        /// <summary>
        /// Shared document keys sit at this level, then one nested class per help topic; the PT
        /// variants carry a PT_ prefix on most of their values.
        /// </summary>
        public static class Documents
        {
            public const string Requirements = "DocumentsRequirements";
            public const string PT_Requirements = "PT_DocumentsRequirements";

            public const string DocumentSendBackUpload = "DocumentSendBackUpload"; 
            #region Italy
            /// <summary>
            /// Address, mail and fax keys for Italy; the Address values are spelled
            /// ItDocumentAdress, and a lookup needs that exact spelling.
            /// </summary>
            public static class Italy
            {
                public const string Address1 = "ItDocumentAdress1";
                public const string Address2 = "ItDocumentAdress2";
                public const string Address3 = "ItDocumentAdress3";
                public const string SupportMailAddress = "DocumentsMail";
                public const string MailLabel = "DocumentsMailLabel";
                public const string FaxText = "DocumentsFaxPhone";
            } 
            #endregion

            #region Invoice help
            /// <summary>
            /// Only Title differs from PtBillingHelp: Text1, Example1 to Example3, Text2 and
            /// Requirement1 to Requirement4 hold the same values as there, so the invoice and bill
            /// help read the same apart from the title and PtBillingHelp's extra Example4.
            /// </summary>
            public static class PtInvoiceHelp
            {
                public const string Title = "DocumentsTypeInvoice";
                
                public const string Text1 = "PT_DocumentsTypeBillText1";
                public const string Example1 = "PT_DocumentsTypeBillExample1";
                public const string Example2 = "PT_DocumentsTypeBillExample2";
                public const string Example3 = "PT_DocumentsTypeBillExample3";
                /// <summary>
                /// The same value as PtIdHelp.Text2, PtBankHelp.Text2 and PtBillingHelp.Text2, so
                /// all four share one entry.
                /// </summary>
                public const string Text2 = "PT_DocumentsTypeIdText2";
                public const string Requirement1 = "PT_DocumentsTypeBillRequirement1";
                public const string Requirement2 = "PT_DocumentsTypeBillRequirement2";
                public const string Requirement3 = "PT_DocumentsTypeBillRequirement3";
                public const string Requirement4 = "PT_DocumentsTypeBillRequirement4";
            }
            #endregion

            #region Billing Help

            /// <summary>
            /// Bill help with four examples; its Text2 reuses DocumentsTypeIdText2, the same value
            /// as IdHelp.Text2.
            /// </summary>
            public static class BillingHelp
            {
                public const string Title = "DocumentsTypeBill";
                public const string Text1 = "DocumentsTypeBillText1";
                public const string Example1 = "DocumentsTypeBillExample1";
                public const string Example2 = "DocumentsTypeBillExample2";
                public const string Example3 = "DocumentsTypeBillExample3";
                public const string Example4 = "DocumentsTypeBillExample4";
                public const string Text2 = "DocumentsTypeIdText2";
                public const string Requirement1 = "DocumentsTypeBillRequirement1";
                public const string Requirement2 = "DocumentsTypeBillRequirement2";
                public const string Requirement3 = "DocumentsTypeBillRequirement3";
                public const string Requirement4 = "DocumentsTypeBillRequirement4";
            }
            #endregion

            #region Card Help
            /// <summary>
            /// Card help has no Example members, only a title, two texts and two requirements.
            /// </summary>
            public static class CardHelp
            {
                public const string Title = "DocumentsTypeCard";
                public const string Text1 = "DocumentsTypeCardText1";
                public const string Requirement1 = "DocumentsTypeCardRequirement1";
                public const string Requirement2 = "DocumentsTypeCardRequirement2";
                public const string Text2 = "DocumentsTypeCardText2";
            }
            #endregion

            #region Id Help 
            /// <summary>
            /// Id help has three examples and three requirements, one requirement fewer than the
            /// bill help.
            /// </summary>
            public static class IdHelp
            {
                public const string Title = "DocumentsTypeId";
                public const string Text1 = "DocumentsTypeIdText1";
                public const string Example1 = "DocumentsTypeIdExample1";
                public const string Example2 = "DocumentsTypeIdExample2";
                public const string Example3 = "DocumentsTypeIdExample3";
                public const string Text2 = "DocumentsTypeIdText2";
                public const string Requirement1 = "DocumentsTypeIdRequirement1";
                public const string Requirement2 = "DocumentsTypeIdRequirement2";
                public const string Requirement3 = "DocumentsTypeIdRequirement3";
            }
            #endregion

            #region PT Bank
            /// <summary>
            /// Title, description and details use unprefixed values, but Text2 and the four
            /// requirements reuse the PT bill and PT Id keys, so these lines match PtBillingHelp
            /// and PtInvoiceHelp.
            /// </summary>
            public static class PtBankHelp
            {
                public const string Title = "DocumentsTypeBank";
                public const string Text1 = "DocumentsTypeBankDescription";
                public const string Detail1 = "DocumentsTypeBankDetail1";
                public const string Detail2 = "DocumentsTypeBankDetail2";
                public const string Detail3 = "DocumentsTypeBankDetail3";
                public const string Detail4 = "DocumentsTypeBankDetail4";
                public const string Text2 = "PT_DocumentsTypeIdText2";
                public const string Requirement1 = "PT_DocumentsTypeBillRequirement1";
                public const string Requirement2 = "PT_DocumentsTypeBillRequirement2";
                public const string Requirement3 = "PT_DocumentsTypeBillRequirement3";
                public const string Requirement4 = "PT_DocumentsTypeBillRequirement4";
            }
            #endregion

            #region PT Card Help

            /// <summary>
            /// Mirrors CardHelp member for member, each value with the PT_ prefix.
            /// </summary>
            public static class PtCardHelp
            {
                public const string Title = "PT_DocumentsTypeCard";
                public const string Text1 = "PT_DocumentsTypeCardText1";
                public const string Requirement1 = "PT_DocumentsTypeCardRequirement1";
                public const string Requirement2 = "PT_DocumentsTypeCardRequirement2";
                public const string Text2 = "PT_DocumentsTypeCardText2";
            }
            #endregion

            #region PT Billing Help

            /// <summary>
            /// Mirrors BillingHelp member for member with PT_-prefixed values, Text2 included; its
            /// requirement keys are shared with PtInvoiceHelp and PtBankHelp.
            /// </summary>
            public static class PtBillingHelp
            {
                public const string Title = "PT_DocumentsTypeBill";
                public const string Text1 = "PT_DocumentsTypeBillText1";
                public const string Example1 = "PT_DocumentsTypeBillExample1";
                public const string Example2 = "PT_DocumentsTypeBillExample2";
                public const string Example3 = "PT_DocumentsTypeBillExample3";
                public const string Example4 = "PT_DocumentsTypeBillExample4";
                public const string Text2 = "PT_DocumentsTypeIdText2";
                public const string Requirement1 = "PT_DocumentsTypeBillRequirement1";
                public const string Requirement2 = "PT_DocumentsTypeBillRequirement2";
                public const string Requirement3 = "PT_DocumentsTypeBillRequirement3";
                public const string Requirement4 = "PT_DocumentsTypeBillRequirement4";
            }
            #endregion

            #region PT Id Help
            /// <summary>
            /// Mirrors IdHelp member for member with PT_-prefixed values.
            /// </summary>
            public static class PtIdHelp
            {
                public const string Title = "PT_DocumentsTypeId";
                public const string Text1 = "PT_DocumentsTypeIdText1";
                public const string Example1 = "PT_DocumentsTypeIdExample1";
                public const string Example2 = "PT_DocumentsTypeIdExample2";
                public const string Example3 = "PT_DocumentsTypeIdExample3";
                public const string Text2 = "PT_DocumentsTypeIdText2";
                public const string Requirement1 = "PT_DocumentsTypeIdRequirement1";
                public const string Requirement2 = "PT_DocumentsTypeIdRequirement2";
                public const string Requirement3 = "PT_DocumentsTypeIdRequirement3";
            }
            #endregion

            #region PT Document Type
            /// <summary>
            /// Keys for four identity document types, each under the PT_DocumentType_ prefix.
            /// </summary>
            public static class PtDocumentType
            {
                public const string CitizenCard = "PT_DocumentType_CitizenCard";
                public const string IdentityCard = "PT_DocumentType_IdentityCard";
                public const string Passport = "PT_DocumentType_Passport";
                public const string ResidentCard = "PT_DocumentType_ResidentCard";
            }
            #endregion
        } 
        #endregion
        #region Exit
        public static class Exit
        {
            /// <summary>
            /// Yes reuses the Register_AcceptBonusYes key, so this button shares its text with that
            /// entry, while No, Title and Text use close_app_ keys.
            /// </summary>
            public const string Yes = "Register_AcceptBonusYes";
            public const string No = "close_app_no_button";
            public const string Title = "close_app_title";
            public const string Text = "close_app_text";
        } 
        #endregion
        #region Login

        /// <summary>
        /// Password and account-state keys sit at this level; login failure messages are in the
        /// nested Messages class.
        /// </summary>
        public static class Login
        {
            public const string AccountItPassworExpired = "AccountItPassworExpired";
            public const string RegisterPassword = "Register_Password";
            public const string RegisterSaisiePwdValidErr = "Register_SaisiePwdValidErr";
            public const string RegisterConfirmPassword = "Register_ConfirmPassword";
            public const string PasswordRenewal = "Password_renewal";
            public const string ForgottenPasswordRenewalSuccess = "ForgottenPassword_RenewalSuccess";
            public const string TryAgain = "TryAgain";
            /// <summary>
            /// RecapOk maps to Recap_OK, with OK in upper case.
            /// </summary>
            public const string RecapOk = "Recap_OK";
            public const string PasswordRenewalTitle = "PasswordRenewalTitle";
            public const string ItTemporaryAccount = "ItTemporaryAccount";
            public const string LoginItErrAccountUnderFraudInvestigation = "LoginItErrAccountUnderFraudInvestigation";
            public static class Messages
            {
                public const string LoginGenericError = "LoginGenericError";
                public const string LoginWrongPseudoPasswordErr = "LoginWrongPseudoPasswordErr";
                /// <summary>
                /// ThreeAttempts maps to LoginThreeAttemptsErr, while the four-attempt member keeps
                /// its full key as its name.
                /// </summary>
                public const string ThreeAttempts = "LoginThreeAttemptsErr";
                public const string LoginFourAttemptsErr = "LoginFourAttemptsErr";
                /// <summary>
                /// FiveSecurityAttempts and LoginDesactivatedAccountErr hold the same value, so the
                /// five-attempt message and the deactivated-account message are one entry and
                /// always read the same.
                /// </summary>
                public const string FiveSecurityAttempts = "LoginDesactivatedAccountErr";
                public const string LoginDesactivatedAccountErr = "LoginDesactivatedAccountErr";
                public const string LoginAccountDeactivatedByAlvavanErr = "LoginAccountDeactivatedByAlvavanErr";
                public const string LoginAccountDeactivatedByFraud = "LoginAccountDeactivatedByFraud";
                public const string LoginAccountBirthdateErr = "LoginAccountBirthdateErr";
                public const string LoginRussianUserBlockErr = "LoginRussianUserBlockErr";
                public const string SpanishIpResident = "SpanishIpResident";
                public const string LoginFraudCountryBlockedErr = "LoginFraudCountryBlockedErr";
                public const string UniversesLegalRestriction = "UniversesLegalRestriction";
                public const string LoginForbiddenInUkTerritory = "LoginForbiddenInUkTerritory";
                public const string LoginForbiddenInBelgiumTerritory = "LoginForbiddenInBelgiumTerritory";
                public const string LoginForbiddenInPolishTerritory = "LoginForbiddenInPolishTerritory";
                public const string LoginForbiddenInGreekTerritory = "LoginForbiddenInGreekTerritory";
                public const string LoginMigrationMessage = "LoginMigrationMessage";
                public const string LoginForbiddenOutsideTerritory = "LoginForbiddenOutsideTerritory";
                public const string LoginForbiddenOutsideUkTerritory = "LoginForbiddenOutsideUkTerritory";
                /// <summary>
                /// Permanent and temporary forms, each with a WithBalance variant, make four
                /// separate entries.
                /// </summary>
                public const string LoginAccountDeactivatedByUserPerm = "LoginAccountDeactivatedByUserPerm";
                public const string LoginAccountDeactivatedByUserTemp = "LoginAccountDeactivatedByUserTemp";
                public const string LoginAccountDeactivatedByUserPermWithBalance = "LoginAccountDeactivatedByUserPermWithBalance";
                public const string LoginAccountDeactivatedByUserTempWithBalance = "LoginAccountDeactivatedByUserTempWithBalance";
            }
        } 
        #endregion
        #region Recap
        /// <summary>
        /// A welcome key plus nested groups for the ComLimits keys and the FR document warning.
        /// </summary>
        public static class Recap
        {
            public const string Welcome = "RecapWelcome";
            #region Com Limits
            /// <summary>
            /// Daily, weekly and monthly labels and a description, with result messages in the
            /// nested Message class.
            /// </summary>
            public static class ComLimits
            {
                public const string DailyLabel = "ComLimitsDailyLimit";
                public const string WeeklyLabel = "ComLimitsWeeklyLimit";
                public const string MonthlyLabel = "ComLimitsMonthlyLimit";
                public const string Text = "ComLimitsDescription";
                #region Message
                public static class Message
                {
                    public const string Immediate = "ComLimitsSuccessImmediately";
                    /// <summary>
                    /// Deferred maps to ComlimitsSuccessDeferer, with a lower-case l unlike the
                    /// other ComLimits values; the lookup needs it as written.
                    /// </summary>
                    public const string Deferred = "ComlimitsSuccessDeferer";
                    public const string ErrorTwoLimit = "ComLimitsErrorTwoLimit";
                    public const string ErrorIncompatibleLimits = "ComLimitsErrorIncompatibleLimits";
                    public const string ErrorAtLeastOneRequired = "ComLimitsErrorAtLeastOneRequired";
                }
                #endregion
            }
            #endregion

            #region FR Document
            /// <summary>
            /// Message maps to RecapDocumentWarning, while FrDocumentHelp2 keeps its own name as
            /// its value.
            /// </summary>
            public static class FrDocument
            {
                public const string Message = "RecapDocumentWarning";
                public const string FrDocumentHelp2 = "FrDocumentHelp2";
            }

            #endregion

        } 
        #endregion
        #region Transaction
        /// <summary>
        /// Transaction type labels plus the type filter key; the values use several different
        /// prefixes, so they cannot be found by one prefix.
        /// </summary>
        public static class Transactions
        {
            /// <summary>
            /// MultiBoost maps to Transactions_MultiTransactionLabel, so name and key differ.
            /// </summary>
            public const string MultiBoost = "Transactions_MultiTransactionLabel";
            public const string Cashback = "Transactions_CashbackTransactionLabel";
            public const string Bet = "Transactions_BetTransactionLabel";
            public const string Livebet = "Transactions_LiveBetTransactionLabel";
            public const string WinBet = "Transactions_WinBetTransactionLabel";
            public const string WinLiveBet = "Transactions_WinLiveBetTransactionLabel";
            public const string Backbet = "Transactions_BackBetTransactionLabel";
            public const string BetSuper14 = "Transactions_BetSuper14TransactionLabel";
            public const string TurfBetCancel = "Transactions_TurfBetCancelTransactionLabel";
            /// <summary>
            /// The Toto keys come as Cre and Deb, each with a Bak variant, four entries in all.
            /// </summary>
            public const string TotoCre = "TransactionsLibTotoCre";
            public const string TotoBakDeb = "TransactionsLibTotoBakDeb";
            public const string TotoDeb = "TransactionsLibTotoDeb";
            public const string TotoBakCre = "TransactionsLibTotoBakCre";
            /// <summary>
            /// The Pool members map to values that do not contain Pool, so a search by member name
            /// will not find them.
            /// </summary>
            public const string PoolBet = "TransactionsColossusBet";
            public const string PoolWin = "TransactionsColossusWin";
            public const string PoolCshOut = "TransactionsColossusCashout";
            public const string PoolVoid = "TransactionsColossusVoid";
            /// <summary>
            /// ChooseType is the filter label, not a transaction type, yet sits in the same class.
            /// </summary>
            public const string ChooseType = "Transactions_TypeFilter";
            /// <summary>
            /// Full and partial cash-out have their own entries, separate from PoolCshOut.
            /// </summary>
            public const string FullCashOut = "Transactions_FullCashOut";
            public const string PartialCashOut = "Transactions_PartialCashOut";
        } 
        #endregion
    }
}
