using System;
using System.Collections.Generic;
using System.Reflection;

namespace Tests.Support
{
    /// <summary>
    /// A test double for an interface: each listed method answers through its delegate, the
    /// others return default values.
    /// </summary>
    public class Fake<T> : DispatchProxy where T : class
    {
        private Dictionary<string, Delegate> _methods;

        public static T Of(params (string method, Delegate answer)[] methods)
        {
            var proxy = Create<T, Fake<T>>();
            var fake = (Fake<T>)(object)proxy;
            fake._methods = new Dictionary<string, Delegate>();
            foreach (var (method, answer) in methods) fake._methods[method] = answer;
            return proxy;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            Delegate answer;
            if (_methods.TryGetValue(targetMethod.Name, out answer)) return answer.DynamicInvoke(args);
            var type = targetMethod.ReturnType;
            if (type == typeof(System.Threading.Tasks.Task)) return System.Threading.Tasks.Task.CompletedTask;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Threading.Tasks.Task<>))
            {
                var result = type.GetGenericArguments()[0];
                return typeof(System.Threading.Tasks.Task).GetMethod("FromResult").MakeGenericMethod(result)
                    .Invoke(null, new[] { result.IsValueType ? Activator.CreateInstance(result) : null });
            }
            return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
        }
    }
}
