/*
 * Decides which exceptions are logged or ignored. A lazily created singleton holds a list of
 * exception types to ignore entirely. Two static switches classify WebException statuses: one
 * decides whether ErrorHandler treats the failure as a network error, the other whether it is
 * reported. For example, ConnectFailure counts as a network error but is not logged, while
 * SendFailure is both.
 */
using Cirrious.CrossCore;
using System;
using System.Collections.Generic;
using System.Net;

namespace Apps.Core.Infrastructure
{
    public class LoggerHelper
    {
        private static readonly object SyncRoot = new Object();

        /// <summary>
        /// volatile together with the lock in Instance gives double-checked creation, so concurrent
        /// first calls build only one helper.
        /// </summary>
        private static volatile LoggerHelper _instance;

        private readonly List<Type> _ignoredExceptions;

        public static LoggerHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (SyncRoot)
                    {
                        if (_instance == null)
                            _instance = new LoggerHelper();
                    }
                }
                return _instance;
            }
        }

        private LoggerHelper()
        {
            _ignoredExceptions = new List<Type>();

            // The list is filled once here and not changed afterwards, so later reads take no
            // lock.
            RegisterPlatformNetworkExceptions(ref _ignoredExceptions);
        }

        /// <summary>
        /// Check if the exception status is ignored
        /// </summary>
        /// <param name="webException"></param>
        /// <returns></returns>
        public static bool IsNetworkExceptionIsIgnored(WebException webException)
        {
            // Only ConnectFailure and SendFailure count as not ignored; the other listed cases and
            // every unlisted status return true.
            switch (webException.Status)
            {
                case WebExceptionStatus.Success:
                case WebExceptionStatus.MessageLengthLimitExceeded:
                case WebExceptionStatus.Pending:
                case WebExceptionStatus.RequestCanceled:
                    return true;
                case WebExceptionStatus.ConnectFailure:
                case WebExceptionStatus.SendFailure:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Check if network exception should be logged.
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>
        public static bool ShouldNetworkExceptionMustBeLogged(Exception exception)
        {
            try
            {
                if (exception == null)
                    return false;

                // Because of this exact-type test, subclasses of WebException return false and the
                // cast below always succeeds.
                if (exception.GetType() != typeof(WebException))
                    return false;

                var webException = exception as WebException;

                if (webException == null)
                    return false;

                // Unlike IsNetworkExceptionIsIgnored, this maps MessageLengthLimitExceeded and
                // unlisted statuses to true and ConnectFailure to false.
                switch (webException.Status)
                {
                    case WebExceptionStatus.Success:
                        return false;
                    case WebExceptionStatus.MessageLengthLimitExceeded:
                        return true;
                    case WebExceptionStatus.Pending:
                        return false;
                    case WebExceptionStatus.RequestCanceled:
                        return false;
                    case WebExceptionStatus.SendFailure:
                        return true;
                    case WebExceptionStatus.ConnectFailure:
                        return false;
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                // If classification throws, the error is logged and the exception is reported by
                // default.
                Logger.LogError(ex);
            }
            return true;
        }

        public static bool IsTypeExceptionIgnored(Exception exception)
        {
            LoggerHelper instance = Instance;
            return instance != null && Instance.IsTypeIgnoredExceptionInstance(exception);
        }

        private bool IsTypeIgnoredExceptionInstance(Exception exception)
        {
            // A match needs the exception's runtime type to equal a registered type exactly.
            // IsInstanceOfType accepts subclasses, but IsAssignableFrom then rejects them, so a
            // TaskCanceledException does not match OperationCanceledException.
            foreach (Type wrongType in _ignoredExceptions)
            {
                if (wrongType.IsInstanceOfType(exception) && exception.GetType().IsAssignableFrom(wrongType))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// ErrorHandler neither logs these four types nor gives them an error message, though its
        /// offline network snackbar can still appear.
        /// </summary>
        private void RegisterPlatformNetworkExceptions(ref List<Type> exceptions)
        {
            exceptions.Add(typeof(OperationCanceledException));
            exceptions.Add(typeof(ObjectDisposedException));
            exceptions.Add(typeof(NoActiveConnectionException));
            exceptions.Add(typeof(UnauthorizedAccessException));
        }
    }
}
