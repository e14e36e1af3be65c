namespace Global.Core.Domains.Documents
{
    /// <summary>
    /// Document.Statut as the server sends it: 0 while the document waits for checking, 1 once
    /// validated, 2 when refused, 9 when its upload failed.
    /// </summary>
    public enum DocumentStatus : byte
    {
        Pending = 0,
        Validate = 1,
        Refused = 2,
        Failed = 9
    }
}
