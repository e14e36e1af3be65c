namespace Apps.Core.MvvmCross.Plugins.SecureStorage
{
    /// <summary>
    /// Do not use directly for sensitive data, prefer IProtectedDataTokenStore instead.
    /// </summary>
    public interface IMvxProtectedData
    {
        /// <summary>
        /// Key-value protected storage; Unprotect reads back the value stored under the key.
        /// </summary>
        void Protect(string key, string value);
        string Unprotect(string key);
        void Remove(string key);
    }
}
