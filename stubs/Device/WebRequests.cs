// Part of the device stand-in: counts the app's web requests on their way (sent, no answer yet), from the events
// that .NET's HTTP handler publishes, so that the phone prints a screen once the answers have arrived.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Device
{
    public sealed class WebRequests : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        private static int _inFlight;
        private static int _listening;

        /// <summary>
        /// Starts counting (once per process), before the app sends anything.
        /// </summary>
        public static void Listen()
        {
            if (Interlocked.Exchange(ref _listening, 1) == 0) DiagnosticListener.AllListeners.Subscribe(new WebRequests());
        }

        public static int InFlight => Volatile.Read(ref _inFlight);

        public void OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener") listener.Subscribe(this);
        }

        public void OnNext(KeyValuePair<string, object> e)
        {
            if (e.Key == "System.Net.Http.HttpRequestOut.Start") Interlocked.Increment(ref _inFlight);
            else if (e.Key == "System.Net.Http.HttpRequestOut.Stop") Interlocked.Decrement(ref _inFlight);
        }

        public void OnError(Exception error) { }
        public void OnCompleted() { }
    }
}
