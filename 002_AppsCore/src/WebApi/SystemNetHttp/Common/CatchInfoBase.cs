/*
 * Holds a faulted task for a catch handler along with its root exception, and hands the same task
 * back inside a CatchResult.
 */
using System;
using System.Threading.Tasks;

namespace Apps.Core.WebApi.SystemNetHttp.Common
{
    internal abstract class CatchInfoBase<TTask> where TTask : Task
    {
        private readonly Exception _exception;
        private TTask _task;

        protected CatchInfoBase(TTask task)
        {
            _task = task;
            // The task must already be faulted, because Exception is null otherwise;
            // GetBaseException unwraps nested exceptions to the innermost cause.
            _exception = _task.Exception.GetBaseException();
        }

        public Exception Exception
        {
            get { return _exception; }
        }

        public CatchResult Throw()
        {
            return new CatchResult { Task = _task };
        }

        internal struct CatchResult
        {
            internal TTask Task { get; set; }
        }
    }
}
