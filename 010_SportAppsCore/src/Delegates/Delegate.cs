/*
 * Holds delegate types for callbacks, sync or async, that take a value or an int id;
 * CashOutBuilder passes on ExecuteActionAsync.
 */
using System.Threading.Tasks;

namespace Sport.Apps.Core.Delegates
{
    public class Delegate
    {
        public delegate Task ExecuteActionAsync<T>(T obj);
        public delegate void ExecuteActionWithId(int id);
        public delegate Task ExecuteActionWithIdAsync(int id);
        public delegate void ExecuteAction<T>(T obj);
    }
}
