/*
 * A WebView subclass that adds no behavior, only the three constructors the runtime and layout
 * inflation call.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Webkit;

namespace AppAndroid.Core.Infrastructure
{
    /// <summary>
    /// The web view that web screen layouts declare.
    /// </summary>
    public class CustomWebView : WebView
    {
        /// <summary>
        /// The runtime calls this when it needs a managed wrapper for an existing Java instance.
        /// </summary>
        protected CustomWebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public CustomWebView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Layout inflation calls this one with the XML attributes.
        /// </summary>
        public CustomWebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
