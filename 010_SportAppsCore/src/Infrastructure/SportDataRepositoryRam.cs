/*
 * Holds the live-events count in memory and publishes LivesCountUpdatedMessage only when a newly
 * stored value differs from the current one.
 */
using Apps.Core.Infrastructure;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Services;

namespace Sport.Apps.Core.Infrastructure
{
    public class SportDataRepositoryRam : ISportDataRepository
    {
        private readonly IMessenger _messenger;

        private int _livesCount;

        public SportDataRepositoryRam(IMessenger messenger)
        {
            _messenger = messenger;
        }

        public int RetrieveLivesCount()
        {
            return _livesCount;
        }

        public void StoreLivesCount(int livesCount)
        {
            // The count starts at 0, so storing 0 first publishes nothing. Storing 5 publishes
            // once, and storing 5 again does not.
            if (_livesCount == livesCount)
                return;

            _livesCount = livesCount;

            _messenger.Publish(new LivesCountUpdatedMessage(this, _livesCount));
        }
    }
}
