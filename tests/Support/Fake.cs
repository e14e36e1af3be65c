/*
 * Builds fakes of interfaces for tests: Make creates the proxy and keeps it in Object, On and Set
 * configure it, and every call on Object lands in Invoke. Invoke records the call, then picks an
 * answer from On, then stored property values, then DefaultOf.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Tests.Support
{
    /// <summary>
    /// An implementation of interface T made at run time: members given with On answer with the
    /// given function, properties keep what is set on them, and every other member returns the
    /// default value (a completed task for async members). Calls are recorded by member name.
    /// </summary>
    public class Fake<T> : DispatchProxy where T : class
    {
        /// <summary>
        /// Keyed by member name alone, so overloads share one answer, and answers win over stored
        /// property values.
        /// </summary>
        private readonly Dictionary<string, Func<object[], object>> _answers = new Dictionary<string, Func<object[], object>>();
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public List<string> Calls { get; } = new List<string>();

        public T Object { get; private set; }

        public static Fake<T> Make()
        {
            var proxy = Create<T, Fake<T>>();
            // Create returns a T that is really this Fake<T>; the cast goes through object because
            // the compiler sees no relation between the two types.
            var fake = (Fake<T>)(object)proxy;
            fake.Object = proxy;
            return fake;
        }

        public Fake<T> On(string member, Func<object[], object> answer)
        {
            _answers[member] = answer;
            return this;
        }

        public Fake<T> Set(string property, object value)
        {
            _values[property] = value;
            return this;
        }

        protected override object Invoke(MethodInfo method, object[] args)
        {
            var name = method.Name;
            Calls.Add(name);
            if (_answers.TryGetValue(name, out var answer))
                return answer(args);
            // A setter stores under the property name without its prefix, so set_Name("x") makes a
            // later get_Name return "x"; Set fills the same dictionary.
            if (name.StartsWith("set_"))
            {
                _values[name.Substring(4)] = args[0];
                return null;
            }
            if (name.StartsWith("get_") && _values.TryGetValue(name.Substring(4), out var value))
                return value;
            return DefaultOf(method.ReturnType);
        }

        private static object DefaultOf(Type type)
        {
            if (type == typeof(void)) return null;
            if (type == typeof(Task)) return Task.CompletedTask;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>))
            {
                // For Task<int> this returns Task.FromResult(0); for Task<string> it returns a
                // task whose result is null.
                var result = type.GetGenericArguments()[0];
                var fromResult = typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(result);
                return fromResult.Invoke(null, new[] { result.IsValueType ? Activator.CreateInstance(result) : null });
            }
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }
}
