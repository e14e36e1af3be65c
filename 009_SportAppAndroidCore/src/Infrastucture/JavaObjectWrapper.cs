/*
 * Holds a .NET value inside a Java.Lang.Object for Java-typed Android APIs.
 */
using System;
using Java.Lang;

namespace Sport.AppAndroid.Core.Infrastucture
{
    public class JavaObjectWrapper<T> : Java.Lang.Object
    {
        public T Obj { get; set; }
    }
}
