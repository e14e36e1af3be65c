/*
 * Supplies the French texts built into the app for two translation universes, each as one JSON
 * object that maps a translation key to its text. The global object covers errors, login, the
 * recap step, menus, account pages, documents, reality checks and transactions. The sport object
 * is empty. Both are private computed properties, so a change to any text means rebuilding the
 * app, and each key must match the key that a screen looks up.
 */
namespace Global.Core.Domains.Language.DefaultTranslations
{
    public partial class FrDefaultTranslations
    {
        /// <summary>
        /// The texts of the start-up and main global screens, until the translations are
        /// downloaded.
        /// </summary>
        private string FrTranslationsGlobal
        {
            // Each read returns the same literal, and nothing is parsed here. The texts use three
            // placeholder styles: positional {0}, named %remainingdays% and doubled braces such as
            // {{time}}. Only the positional style matches the {n} places that
            // StringExtensions.Populate fills. The Perm text with a balance has no {0}, so a
            // caller still passes a first value: with the values (x, 12.5, "€"), Populate gives
            // "... Votre solde est de 12.5 €."
            get
            {
                // In this verbatim string a doubled quote stands for one quote and a backslash is
                // literal, so a pair is written as ""Key"": ""Text"". Every pair except the last
                // ends with a comma, and a missing or extra comma makes the whole object invalid
                // JSON. Apostrophes and accented letters need no escaping.
                return @"{
""GenericErrorMessageTitle"": ""Erreur"",
""GenericErrorMessage"": ""Une erreur est survenue. Veuillez réessayer."",
""GenericServiceErrorMessageTitle"": ""Service indisponible"",
""GenericServiceErrorMessage"": ""Le service est momentanément indisponible. Veuillez réessayer plus tard."",
""ErrorBasicTitle"": ""Erreur"",
""ApiNotAvailable"": ""Service momentanément indisponible."",
""Popup_Informations"": ""Informations"",
""TryAgain"": ""Réessayer"",
""CloseMessageBox"": ""Fermer"",
""Navigation_Home"": ""Accueil"",
""Register_Button_Title"": ""S'inscrire"",
""LoginGenericError"": ""La connexion a échoué. Veuillez réessayer."",
""LoginWrongPseudoPasswordErr"": ""Identifiant ou mot de passe incorrect."",
""LoginThreeAttemptsErr"": ""Identifiant ou mot de passe incorrect. Il vous reste deux essais."",
""LoginFourAttemptsErr"": ""Identifiant ou mot de passe incorrect. Il vous reste un essai."",
""LoginDesactivatedAccountErr"": ""Votre compte est bloqué après plusieurs essais infructueux."",
""LoginAccountBirthdateErr"": ""La date de naissance ne correspond pas à ce compte."",
""LoginAccountDeactivatedByUserTemp"": ""Votre compte est fermé jusqu'au {0}."",
""LoginAccountDeactivatedByUserTempWithBalance"": ""Votre compte est fermé jusqu'au {0}. Votre solde est de {1} {2}."",
""LoginAccountDeactivatedByUserPerm"": ""Votre compte est fermé."",
""LoginAccountDeactivatedByUserPermWithBalance"": ""Votre compte est fermé. Votre solde est de {1} {2}."",
""RecapWelcome"": ""Avant de continuer, merci de compléter les informations suivantes."",
""Recap_Title"": ""Récapitulatif"",
""Recap_OK"": ""Valider"",
""ActivationCodeRecapReminder"": ""Saisissez le code d'activation reçu par courrier avant le {0}."",
""messageTitle"": ""Messagerie"",
""promotionMenuTitle"": ""Promotions"",
""MenuBar_Other"": ""Autres"",
""LeftMenu_Universe"": ""Nos autres applications"",
""versionTitle"": ""Version"",
""ResponsibleGaming_Title"": ""Jeu responsable"",
""faqOthersTitle"": ""Aide"",
""contactUsTitle"": ""Nous contacter"",
""GeneralCondtitions_Title"": ""Conditions générales"",
""About_Title"": ""À propos"",
""PrivateLife_Title"": ""Vie privée"",
""Native_Deposit"": ""Déposer"",
""Native_Withdraw"": ""Retirer"",
""Native_accountTechnicalIssue"": ""Un problème ? Contactez notre service client."",
""Account_Transactions"": ""Mes transactions"",
""Account_Documents"": ""Mes documents"",
""Account_Limits"": ""Mes limites"",
""Account_ResponsibleGaming"": ""Jeu responsable"",
""WithdrawNoBalance"": ""Vous n'avez pas de solde à retirer."",
""DocumentsInformationLabel"": ""Informations"",
""Fr_DocumentsPinMessage"": ""Saisissez le code d'activation reçu par courrier pour retirer vos gains."",
""Fr_DocumentsErrorMessage"": ""Envoyez vos justificatifs pour retirer vos gains."",
""DocumentsTemplateBasicStep"": ""Suivez ici la validation de vos justificatifs."",
""DocumentsSend"": ""Envoyer mes justificatifs"",
""DocumentsSendIntro"": ""Prenez en photo chacun de vos justificatifs."",
""DocumentsSelection"": ""Choisissez un justificatif"",
""DocumentsSendForValidation"": ""Envoyer pour validation"",
""DocumentsValidateAndSend"": ""Valider et envoyer"",
""DocumentsSendError"": ""L'envoi a échoué. Veuillez réessayer."",
""DocumentsTypeId"": ""Pièce d'identité"",
""DocumentsTypeBill"": ""Justificatif de domicile"",
""DocumentsTypeBank"": ""RIB"",
""DocumentsFilePendingTitle"": ""Justificatifs non envoyés"",
""DocumentsFilePending"": ""Vos photos n'ont pas été envoyées. Voulez-vous quitter cette page ?"",
""DocumentsFilePendingYes"": ""Quitter"",
""DocumentsFilePendingNo"": ""Rester"",
""FrDocumentHelp2"": ""Vous pouvez aussi envoyer vos justificatifs à documents@example.fr."",
""FrNativeAppDocumentRemainingDays"": ""Il vous reste %remainingdays% jours."",
""FrNativeAppDocumentReminderSendDocument"": ""Envoyez vos justificatifs pour valider votre compte."",
""ResponsibleGaming_realityCheck"": ""Point sur votre activité"",
""RealityCheck_RecentActivity"": ""Voir mon activité récente"",
""PopUpTransactionDesc"": ""Vous jouez depuis {{time}} minutes. Gains : {{winnings}}. Pertes : {{losses}}."",
""fr_Deposit_ContinueLabel"": ""Continuer"",
""Disconnect"": ""Déconnexion"",
""Inactivity"": ""Vous avez été déconnecté après 30 minutes d'inactivité."",
""Transactions_TypeFilter"": ""Type d'opération"",
""Transactions_BetTransactionLabel"": ""Pari"",
""Transactions_LiveBetTransactionLabel"": ""Pari en direct"",
""Transactions_WinBetTransactionLabel"": ""Gain"",
""Transactions_CashbackTransactionLabel"": ""Remboursement"",
""Transactions_BackBetTransactionLabel"": ""Pari annulé""
}";
            }
        }

        /// <summary>
        /// There are no built-in French sport texts: this is an empty JSON object, the same value
        /// the base class gives by default.
        /// </summary>
        private string FrTranslationsSport { get { return "{}"; } }
    }
}
