/*
 * Describes one uploaded document: its id, original file name, a byte-sized Statut code with a
 * comment, the upload date and an optional DateTraitement.
 */
using System;

namespace Global.Core.Domains.Account.Documents.Model
{
    public class Document
    {
        public int Id { get; set; }
        public string OriginalName { get; set; }
        public byte Statut { get; set; }
        public DateTime DateUpload { get; set; }
        public DateTime? DateTraitement { get; set; }
        public string StatutComment { get; set; }
    }
}
