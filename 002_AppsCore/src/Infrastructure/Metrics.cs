/*
 * Exposes a labelled timing API; as written, GetAndStartWatch returns null and the instance
 * methods have no effect, so callers must handle a null result.
 */
using Cirrious.CrossCore;

namespace Apps.Core.Infrastructure {
    public class Metrics {
        private Metrics(string label) {
        }

        public static Metrics GetAndStartWatch(string watchlabel, string startLabel, bool addBeginLabel = true) {
            return null;
        }

        void StartWatch(string label, bool addBeginLabel = true) {
        }

        public void ContinueWatch(string label) {
        }

        public void StopWatch(string label, bool addEndLabel = true) {
        }
    }
}
