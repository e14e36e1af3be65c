/*
 * Object exposed to a WebView's JavaScript. The page calls canSwipe to switch swiping on or off,
 * which updates IsSwipeEnabled and publishes a SwipeActivationMessage; swiping starts enabled.
 */
using System;
using Android.Webkit;
using Java.Interop;
using MvvmCross.Plugins.Messenger;
using Apps.Core.Infrastructure;
using Sport.Apps.Core.Messages;
using Java.Lang;

namespace Sport.AppAndroid.Core.Infrastucture
{
    public class SportJavascriptInterfaceAndroid : Java.Lang.Object
    {
        private readonly IMessenger _messenger;

        public bool IsSwipeEnabled { get; set; }

        public SportJavascriptInterfaceAndroid(IMessenger messenger)
        {
            _messenger = messenger;
            IsSwipeEnabled = true;
        }

        [JavascriptInterface, Export]
        public void canSwipe(bool isEnabled)
        {
            IsSwipeEnabled = isEnabled;
            _messenger.Publish(new SwipeActivationMessage(this, isEnabled));
            
        }
      
    }
}
