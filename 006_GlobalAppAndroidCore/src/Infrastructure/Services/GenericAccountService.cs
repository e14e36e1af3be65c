/*
 * Android bound service that exposes a stub account authenticator, so the app can own an account
 * for sync. Its attributes declare it as the authenticator described by the authenticator XML
 * resource. The static Account property builds the account that the update service adds and syncs
 * under its authority. The nested authenticator returns null from AddAccount and
 * ConfirmCredentials and throws NotImplementedException from its other operations.
 */
using Android.Accounts;
using Android.App;
using Android.Content;
using Android.OS;

namespace Global.AppAndroid.Core.Infrastructure.Services
{
    [Service]
    [IntentFilter(new[] { "android.accounts.AccountAuthenticator" })]
    [MetaData("android.accounts.AccountAuthenticator", Resource = "@xml/authenticator")]
    public class GenericAccountService : Service
    {
        // A public, writable static field; every Account built after a change uses its current
        // value as the account name.
        public static string AccountName = "sync";

        private Authenticator authenticator;

        public override void OnCreate()
        {
            // OnBind relies on this field, so it depends on the system calling OnCreate before
            // binding.
            authenticator = new Authenticator(this);
        }

        public override IBinder OnBind(Intent intent)
        {
            return authenticator.IBinder;
        }

        public static Account Account
        {
            get
            {
                // A new Account is built on each read. Its type is the same string that is used as
                // the sync authority.
                return new Account(AccountName, DroidUpdateManagementService.Authority);
            }
        }

        public class Authenticator : AbstractAccountAuthenticator
        {
            public Authenticator(Context context) : base(context)
            {
            }

            public override Bundle AddAccount(AccountAuthenticatorResponse response, string accountType, string authTokenType, string[] requiredFeatures, Bundle options)
            {
                // Returning null hands the framework no intent or result. Init adds the account
                // directly through AddAccountExplicitly instead.
                return null;
            }

            public override Bundle ConfirmCredentials(AccountAuthenticatorResponse response, Account account, Bundle options)
            {
                return null;
            }

            public override Bundle EditProperties(AccountAuthenticatorResponse response, string accountType)
            {
                throw new System.NotImplementedException();
            }

            public override Bundle GetAuthToken(AccountAuthenticatorResponse response, Account account, string authTokenType, Bundle options)
            {
                throw new System.NotImplementedException();
            }

            public override string GetAuthTokenLabel(string authTokenType)
            {
                throw new System.NotImplementedException();
            }

            public override Bundle HasFeatures(AccountAuthenticatorResponse response, Account account, string[] features)
            {
                throw new System.NotImplementedException();
            }

            public override Bundle UpdateCredentials(AccountAuthenticatorResponse response, Account account, string authTokenType, Bundle options)
            {
                throw new System.NotImplementedException();
            }
        }
    }
}
