/*
 * Sets up timestamped file storage under the fixed name "GlTsDb" and gives it a key composer that
 * prefixes each key with the current user's language and sign-in state. Entries composed under one
 * language or sign-in state therefore get different keys from another.
 */
using System;
using System.Text;
using Global.Core.Domains.Auth;
using Cirrious.CrossCore;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Log;
using MvvmCross.Plugins.File;

namespace Global.Core.Infrastructure.Data
{
    public class GlobalTimestampedDataFileStorage : TimestampedDataFileStorage, IGlobalTimestampedDataStorage
    {
        public GlobalTimestampedDataFileStorage(ITimestampedDataProvider timestampedDataProvider, IMvxFileStore fileStore, ILogger logger)
            : base("GlTsDb", fileStore, timestampedDataProvider, new ContextualizedTimestampedDataKeyComposer(), logger)
        {
        }
    }

    public class ContextualizedTimestampedDataKeyComposer : ITimestampedDataKeyComposer
    {
        /// <summary>
        /// The user context is resolved from the IoC container on the first key composition, not
        /// when the composer is constructed.
        /// </summary>
        private readonly Lazy<IUserContext> _lazyUserContext = new Lazy<IUserContext>(Mvx.Resolve<IUserContext>);

        public string ComposeKey(string key)
        {
            // Example: language code "fr", signed in, key "news" gives "fr#C#news"; signed out
            // gives "fr#D#news".
            return new StringBuilder()
                .Append(_lazyUserContext.Value.Language.LanguageCode)
                .Append('#')
                .Append(_lazyUserContext.Value.Authenticated ? 'C' : 'D')
                .Append('#')
                .Append(key)
                .ToString();
        }

    }
}
