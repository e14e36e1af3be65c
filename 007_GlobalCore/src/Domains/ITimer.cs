/*
 * A timer handle that can be reset or stopped.
 */
namespace Global.Core.Domains
{
    public interface ITimer
    {
        void Reset();
        void Stop();
    }
}
