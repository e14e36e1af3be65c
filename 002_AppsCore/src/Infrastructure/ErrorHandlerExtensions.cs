/*
 * Wrappers that await an async call and pass any exception to the handler's Handle. They are async
 * void, so the caller cannot await them.
 */
namespace Apps.Core.Infrastructure
{
    using Apps.Core.Helpers;
    using System;
    using System.Threading.Tasks;

    public static class ErrorHandlerExtensions
    {
        public static async void HandleAsync(this IErrorHandler errorHandler, Func<Task> asyncCall)
        {
            try
            {
                await asyncCall();
            }
            catch (Exception ex)
            {
                errorHandler.Handle(ex);
            }
        }

        public static async void HandleAsync(this IErrorHandler errorHandler, Func<Task> asyncCall, SecureSemaphoreSlim semaphore)
        {
            try
            {
                // The call runs only when WaitAsync returns true, and the finally releases the
                // semaphore after the call or after its failure has been handled.
                if (await semaphore.WaitAsync())
                {
                    await asyncCall();
                }
            }
            catch (Exception ex)
            {
                errorHandler.Handle(ex);
            }
            finally
            {
                semaphore.Release();
            }
        }
    }
}
