/*
 * Shape of the document record returned for the user: the DocumentsStates step reached, activation
 * and deposit state, Fr-prefixed day counters, bank and address details, the uploaded documents,
 * and upload constraints.
 */
using System.Collections.Generic;

namespace Global.Core.Domains.Account.Documents.Model
{
    /// <summary>
    /// Numbered steps of the document flow, from 0 for an account just created to 3 for a confirmed
    /// account; the explicit values keep each number fixed even if members are reordered.
    /// </summary>
    public enum DocumentsStates
    {
        FirstAccountCreated = 0,
        SecondUploadDocuments = 1,
        ThirdAccountValidation = 2,
        FourthAccountConfirmed = 3
    }

    public class UserDocument
    {
        public DocumentsStates State { get; set; }

        public double FrRemainingDaysToUpload { get; set; }
        public bool IsUserActivated { get; set; }
        public BankAccountModel BankAccount { get; set; }
        public bool IsIban { get; set; }
        public long FrMinimumNumberOfDaysForCodeRegeneration { get; set; }
        public double FrNumberOfDaysSinceActivationCodeSent { get; set; }
        public double FrRemainingDaysToActivate { get; set; }
        public string UserFirstName { get; set; }
        public string UserLastName { get; set; }
        public string UserAddress { get; set; }
        public string UserAddress2 { get; set; }
        public string UserZipCode { get; set; }
        public string UserTown { get; set; }
        public List<Document> Documents { get; set; }
        /// <summary>
        /// The file extension and file size limits arrive as strings and are stored here unparsed.
        /// </summary>
        public string ValidFileExtensions { get; set; }        
        public string ValidFileSize { get; set; }
        public string UploadIframeUrl { get; set; }
        public string FirstDepositAmount { get; set; }
        public DepositStates DepositState { get; set; }
        public bool ShouldCongratulate { get; set; }
        public bool HasRefusedDocuments { get; set; }

        public bool HasPendingDocuments { get; set; }
    }
}
