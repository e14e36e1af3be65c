// Part of the Android host stand-in: Android.Runtime, the bridge that generated binding code calls. There is
// no Java VM: JNIEnv holds the Java objects of the Java libraries' stand-ins (marked [JavaClass]), the strings
// and the managed objects handed to them, by handle, and calls their methods by Java name; a class without a
// stand-in is not found (IntPtr.Zero) and calls on it return the default value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
    }

    public struct JValue
    {
        readonly long _value;
        public JValue(bool value) { _value = value ? 1 : 0; }
        public JValue(int value) { _value = value; }
        public JValue(long value) { _value = value; }
        public JValue(double value) { _value = BitConverter.DoubleToInt64Bits(value); }
        public JValue(IntPtr value) { _value = (long)value; }
        public JValue(IJavaObject value) { _value = (long)JNIEnv.Ref(value); }
        internal long Value => _value;
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Gives back the delegate unchanged; Xamarin.Android wraps it so that exceptions thrown
        /// inside it are caught and passed to the runtime's unhandled-exception handling instead of
        /// crossing into Java.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    /// <summary>
    /// The bridge to the Java side. Its Java objects are the stand-ins of the Java libraries (classes marked
    /// [JavaClass] with the Java name, whose methods carry the Java names), the strings it makes and the managed
    /// objects handed to it, each known by a handle. A call reaches the stand-in method of that name taking as many
    /// arguments as the signature lists; other classes are not found and calls on them do nothing.
    /// </summary>
    public static unsafe class JNIEnv
    {
        sealed class Method { public Type Class; public string Name; public int Arity; }

        static readonly Dictionary<IntPtr, object> Objects = new Dictionary<IntPtr, object>();
        static readonly Dictionary<object, IntPtr> Handles = new Dictionary<object, IntPtr>(ReferenceEqualityComparer.Instance);
        static readonly Dictionary<string, IntPtr> Members = new Dictionary<string, IntPtr>();
        static readonly Dictionary<IntPtr, IJavaObject> Peers = new Dictionary<IntPtr, IJavaObject>();
        static long _next;

        /// <summary>The handle of a Java-side object (a managed object handed to Java gets one too).</summary>
        public static IntPtr Ref(object value)
        {
            if (value == null) return IntPtr.Zero;
            if (value is IJavaObject j && j.Handle != IntPtr.Zero) return j.Handle;
            lock (Objects)
            {
                if (Handles.TryGetValue(value, out var handle)) return handle;
                handle = (IntPtr)(++_next);
                Objects[handle] = value;
                Handles[value] = handle;
                return handle;
            }
        }

        /// <summary>The Java-side object of a handle.</summary>
        public static object Get(IntPtr handle)
        {
            lock (Objects) return Objects.TryGetValue(handle, out var value) ? value : null;
        }

        /// <summary>
        /// The managed object for a handle: the managed object itself, or the binding's wrapper of the Java object
        /// (made once, with its (IntPtr, JniHandleOwnership) constructor).
        /// </summary>
        public static object Wrap(IntPtr handle, Type type)
        {
            var value = Get(handle);
            if (value == null || type.IsInstanceOfType(value)) return value;
            lock (Peers)
            {
                if (Peers.TryGetValue(handle, out var peer) && type.IsInstanceOfType(peer)) return peer;
                peer = (IJavaObject)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                    new object[] { handle, JniHandleOwnership.DoNotTransfer }, null);
                Peers[handle] = peer;
                return peer;
            }
        }

        /// <summary>A Java-side stand-in calls back a managed object (a listener) by the Java name of the method it implements.</summary>
        public static void CallBack(object target, string javaMethod, params object[] args)
        {
            var method = target.GetType().GetInterfaces().SelectMany(i => i.GetMethods()).Concat(target.GetType().GetMethods())
                .First(m => m.GetCustomAttribute<RegisterAttribute>()?.Name == javaMethod);
            method.Invoke(target, method.GetParameters().Select((p, i) => args[i] is string ? args[i] : Wrap(Ref(args[i]), p.ParameterType)).ToArray());
        }

        static IntPtr Member(string key, Func<object> make)
        {
            lock (Members)
            {
                if (!Members.TryGetValue(key, out var handle)) Members[key] = handle = Ref(make());
                return handle;
            }
        }

        public static IntPtr FindClass(string classname)
        {
            var type = typeof(JNIEnv).Assembly.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<JavaClassAttribute>()?.Name == classname);
            return type == null ? IntPtr.Zero : Member(classname, () => type);
        }

        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero) cachedJniClassHandle = FindClass(classname);
            return cachedJniClassHandle;
        }

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
        {
            if (!(Get(kls) is Type type)) return IntPtr.Zero;
            return Member(type.FullName + "." + name + signature, () => new Method { Class = type, Name = name, Arity = Arity(signature) });
        }

        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature) => GetMethodID(kls, name, signature);

        /// <summary>The number of arguments of a JNI signature: "(Ljava/lang/String;Z)V" has two.</summary>
        static int Arity(string signature)
        {
            var count = 0;
            for (var i = 1; signature[i] != ')'; i++)
            {
                while (signature[i] == '[') i++;
                if (signature[i] == 'L') i = signature.IndexOf(';', i);
                count++;
            }
            return count;
        }

        static object Call(IntPtr target, IntPtr jmethod, JValue* parms)
        {
            if (!(Get(jmethod) is Method method)) return null;
            var candidates = method.Name == "<init>" ? method.Class.GetConstructors().Cast<MethodBase>() : method.Class.GetMethods();
            var found = candidates.First(m => (m.Name == method.Name || m.IsConstructor) && m.GetParameters().Length == method.Arity);
            var args = found.GetParameters().Select((p, i) => Argument(parms[i].Value, p.ParameterType)).ToArray();
            return found is ConstructorInfo ctor ? ctor.Invoke(args) : found.Invoke(found.IsStatic ? null : Get(target), args);
        }

        static object Argument(long value, Type type)
        {
            if (type == typeof(bool)) return value != 0;
            if (type == typeof(int)) return (int)value;
            if (type == typeof(long)) return value;
            if (type == typeof(double)) return BitConverter.Int64BitsToDouble(value);
            return Get((IntPtr)value);
        }

        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature) => IntPtr.Zero;
        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* parms) => IntPtr.Zero;
        public static IntPtr StartCreateInstance(string jniClassName, string jniCtorSignature) => IntPtr.Zero;
        public static IntPtr StartCreateInstance(string jniClassName, string jniCtorSignature, JValue* parms) => IntPtr.Zero;
        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId) => Ref(Call(IntPtr.Zero, constructorId, null));
        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* parms) => Ref(Call(IntPtr.Zero, constructorId, parms));
        /// <summary>
        /// The FinishCreateInstance overloads do nothing here because the object was built entirely
        /// in StartCreateInstance, whereas in Xamarin.Android this step calls the Java constructor.
        /// </summary>
        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature) { }
        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* parms) { }
        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId) { }
        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* parms) { }
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => Call(jobject, jmethod, null);
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);
        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call(jobject, jmethod, null);
        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);
        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod) => Call(IntPtr.Zero, jmethod, null);
        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => Call(IntPtr.Zero, jmethod, parms);
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => Ref(Call(jobject, jmethod, null));
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Ref(Call(jobject, jmethod, parms));
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Ref(Call(jobject, jmethod, null));
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Ref(Call(jobject, jmethod, parms));
        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod) => Ref(Call(IntPtr.Zero, jmethod, null));
        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => Ref(Call(IntPtr.Zero, jmethod, parms));
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod) => (int?)Call(jobject, jmethod, null) ?? 0;
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => (int?)Call(jobject, jmethod, parms) ?? 0;
        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => (int?)Call(jobject, jmethod, null) ?? 0;
        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => (int?)Call(jobject, jmethod, parms) ?? 0;
        public static long CallLongMethod(IntPtr jobject, IntPtr jmethod) => (long?)Call(jobject, jmethod, null) ?? 0;
        public static long CallLongMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => (long?)Call(jobject, jmethod, parms) ?? 0;
        public static long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => (long?)Call(jobject, jmethod, null) ?? 0;
        public static long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => (long?)Call(jobject, jmethod, parms) ?? 0;
        public static double CallDoubleMethod(IntPtr jobject, IntPtr jmethod) => (double?)Call(jobject, jmethod, null) ?? 0;
        public static double CallDoubleMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => (double?)Call(jobject, jmethod, parms) ?? 0;
        public static double CallNonvirtualDoubleMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => (double?)Call(jobject, jmethod, null) ?? 0;
        public static double CallNonvirtualDoubleMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => (double?)Call(jobject, jmethod, parms) ?? 0;
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) => (bool?)Call(jobject, jmethod, null) ?? false;
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => (bool?)Call(jobject, jmethod, parms) ?? false;
        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => (bool?)Call(jobject, jmethod, null) ?? false;
        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => (bool?)Call(jobject, jmethod, parms) ?? false;
        public static IntPtr NewString(string text) => Ref(text);
        public static string GetString(IntPtr value, JniHandleOwnership transfer) => Get(value) as string;
        public static IntPtr ToLocalJniHandle(IJavaObject value) => Ref(value);
        /// <summary>
        /// Returns the same handle instead of a new global reference, and the delete calls below
        /// free nothing, so a handle stays valid, and its object stays in the tables, for the life
        /// of the process.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr jobject) => jobject;
        public static void DeleteGlobalRef(IntPtr jobject) { }
        public static void DeleteLocalRef(IntPtr jobject) { }
        /// <summary>
        /// Always IntPtr.Zero here, and IsInstanceOf always false, unlike JNI, which gives the
        /// object's class and tests an object against a class; GetClassNameFromInstance likewise
        /// gives null.
        /// </summary>
        public static IntPtr GetObjectClass(IntPtr jobject) => IntPtr.Zero;
        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) => false;
        public static string GetClassNameFromInstance(IntPtr jobject) => null;
        public static IntPtr ExceptionOccurred() => IntPtr.Zero;
        public static void ExceptionDescribe() { }
    }

    /// <summary>Marks a stand-in of a Java library class, with its Java name (com/fenbetix/etpushsdk/ETPush).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class JavaClassAttribute : Attribute
    {
        public JavaClassAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    /// <summary>Generated Resource classes call UpdateIdValues; the ids here are final already.</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception e) { Exception = e; }
        public Exception Exception { get; }
        public bool Handled { get; set; }
    }

    /// <summary>Exceptions that escape work on the UI loop go to UnhandledExceptionRaiser; unhandled, they crash the app.</summary>
    public static class AndroidEnvironment
    {
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        internal static void Raise(Exception e)
        {
            var args = new RaiseThrowableEventArgs(e);
            UnhandledExceptionRaiser?.Invoke(null, args);
            if (!args.Handled) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e).Throw();
        }
    }

    public static class JavaSet<T>
    {
        /// <summary>The Java set of a handle, its items wrapped.</summary>
        public static System.Collections.Generic.ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
            (JNIEnv.Get(handle) as IEnumerable)?.Cast<object>().Select(o => (T)JNIEnv.Wrap(JNIEnv.Ref(o), typeof(T))).ToList();
    }

    public static class JavaList<T>
    {
        /// <summary>
        /// Always null, and ToLocalJniHandle always IntPtr.Zero, in this stub, where
        /// Xamarin.Android gives a list over the Java list and a handle to a new Java list; the
        /// non-generic JavaList below does the same.
        /// </summary>
        public static System.Collections.Generic.IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => null;
        public static IntPtr ToLocalJniHandle(System.Collections.Generic.IList<T> items) => IntPtr.Zero;
    }

    public static class JavaList
    {
        public static IList FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => null;
        public static IntPtr ToLocalJniHandle(IList items) => IntPtr.Zero;
    }
}
