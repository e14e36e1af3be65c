// Stand-in for MvvmCross 3's value converters (Cirrious.CrossCore.Converters), the converter registry
// that bindings look converters up in by name, and the binding and language-binding basics
// (Cirrious.MvvmCross.Binding.*, Cirrious.MvvmCross.Localization).
using System;
using System.Collections.Generic;
using System.Globalization;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;

namespace Cirrious.CrossCore.Converters
{
    public interface IMvxValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class MvxValueConverter : IMvxValueConverter
    {
        /// <summary>
        /// A converter that overrides neither method gets UnsetValue from this stub, where
        /// MvvmCross's base class throws NotImplementedException; the binding then shows nothing
        /// instead of failing.
        /// </summary>
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return MvxBindingConstant.UnsetValue;
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return MvxBindingConstant.UnsetValue;
        }
    }

    public abstract class MvxValueConverter<TFrom> : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return MvxConverterInput.Fits<TFrom>(value) ? Convert((TFrom)value, targetType, parameter, culture) : MvxBindingConstant.UnsetValue;
        }

        protected virtual object Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
        {
            return MvxBindingConstant.UnsetValue;
        }

        /// <summary>
        /// ConvertBack also gives UnsetValue here, where MvvmCross throws NotImplementedException,
        /// so a two-way binding through a converter without ConvertBack leaves the source unchanged
        /// in this stub.
        /// </summary>
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return MvxBindingConstant.UnsetValue;
        }
    }

    public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return MvxConverterInput.Fits<TFrom>(value) ? (object)Convert((TFrom)value, targetType, parameter, culture) : MvxBindingConstant.UnsetValue;
        }

        protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is TTo || value == null && !typeof(TTo).IsValueType ? (object)ConvertBack((TTo)value, targetType, parameter, culture) : MvxBindingConstant.UnsetValue;
        }

        protected virtual TFrom ConvertBack(TTo value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    internal static class MvxConverterInput
    {
        /// <summary>A value the converter takes: a T, null for a reference or nullable type, or an enum's underlying number (Document.Statut for DocumentStatus).</summary>
        public static bool Fits<T>(object value)
        {
            return value is T || value == null && (!typeof(T).IsValueType || Nullable.GetUnderlyingType(typeof(T)) != null)
                || value != null && typeof(T).IsEnum && value.GetType() == Enum.GetUnderlyingType(typeof(T));
        }
    }

    public static class MvxBindingConstant
    {
        public static readonly object UnsetValue = new object();
    }

    public interface IMvxValueConverterRegistry
    {
        void AddOrOverwrite(string name, IMvxValueConverter converter);
    }

    public interface IMvxValueConverterLookup
    {
        IMvxValueConverter Find(string converterName);
    }

    /// <summary>
    /// Converters by name, as bindings name them ("Visibility", "Currency"...).
    /// </summary>
    public class MvxValueConverterRegistry : IMvxValueConverterRegistry, IMvxValueConverterLookup
    {
        private readonly Dictionary<string, IMvxValueConverter> _converters = new Dictionary<string, IMvxValueConverter>();

        public void AddOrOverwrite(string name, IMvxValueConverter converter)
        {
            _converters[name] = converter;
        }

        public IMvxValueConverter Find(string converterName)
        {
            IMvxValueConverter converter;
            return converterName != null && _converters.TryGetValue(converterName, out converter) ? converter : null;
        }
    }

    public static class MvxValueConverterRegistryExtensions
    {
        /// <summary>
        /// Adds each public converter class of the assembly under its name without "ValueConverter"
        /// or "Converter".
        /// </summary>
        public static void Fill(this IMvxValueConverterRegistry registry, System.Reflection.Assembly assembly)
        {
            foreach (var type in assembly.GetTypes())
            {
                if (type.IsAbstract || !type.IsPublic || !typeof(IMvxValueConverter).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null) continue;
                var name = type.Name;
                if (name.EndsWith("ValueConverter")) name = name.Substring(0, name.Length - "ValueConverter".Length);
                else if (name.EndsWith("Converter")) name = name.Substring(0, name.Length - "Converter".Length);
                registry.AddOrOverwrite(name, (IMvxValueConverter)Activator.CreateInstance(type));
            }
        }
    }
}

namespace Cirrious.MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneTime,
        OneWayToSource
    }
}

namespace Cirrious.MvvmCross.Binding.ExtensionMethods
{
    using System.Collections;

    public static class MvxEnumerableExtensions
    {
        /// <summary>The index of the first element equal to item, or -1.</summary>
        public static int GetPosition(this IEnumerable items, object item)
        {
            var position = 0;
            foreach (var candidate in items)
            {
                if (Equals(candidate, item))
                    return position;
                position++;
            }
            return -1;
        }

        /// <summary>The element at position, or null past the end.</summary>
        public static object ElementAt(this IEnumerable items, int position)
        {
            foreach (var item in items)
                if (position-- == 0)
                    return item;
            return null;
        }

        /// <summary>The number of items; none while the source isn't set (an adapter before its items are bound).</summary>
        public static int Count(this IEnumerable items)
        {
            if (items == null) return 0;
            var count = 0;
            foreach (var item in items)
                count++;
            return count;
        }
    }
}

namespace Cirrious.MvvmCross.Binding.Parse.Binding.Lang
{
    using Cirrious.MvvmCross.Binding;

    public interface IMvxLanguageBindingParser
    {
        MvxBindingMode DefaultBindingMode { get; }
    }

    /// <summary>
    /// The settings of "Lang" bindings (text looked up by key through the view model's TextSource).
    /// </summary>
    public class MvxLanguageBindingParser : IMvxLanguageBindingParser
    {
        public MvxBindingMode DefaultBindingMode { get; set; }
    }
}

namespace Cirrious.MvvmCross.Localization
{
    public interface IMvxTextProvider
    {
        string GetText(string namespaceKey, string typeKey, string name);
        string GetText(string namespaceKey, string typeKey, string name, params object[] formatArgs);
    }

    public interface IMvxLanguageBinder
    {
        string GetText(string entryKey);
        string GetText(string entryKey, params object[] formatArgs);
    }

    /// <summary>
    /// Texts of one namespace and type, from the registered IMvxTextProvider.
    /// </summary>
    public class MvxLanguageBinder : IMvxLanguageBinder
    {
        private readonly string _namespaceName;
        private readonly string _typeName;
        private IMvxTextProvider _textProvider;

        public MvxLanguageBinder(string namespaceName = null, string typeName = null)
        {
            _namespaceName = namespaceName;
            _typeName = typeName;
        }

        private IMvxTextProvider TextProvider
        {
            get
            {
                if (_textProvider == null) Mvx.TryResolve(out _textProvider);
                return _textProvider;
            }
        }

        public string GetText(string entryKey)
        {
            return TextProvider?.GetText(_namespaceName, _typeName, entryKey);
        }

        public string GetText(string entryKey, params object[] formatArgs)
        {
            return TextProvider?.GetText(_namespaceName, _typeName, entryKey, formatArgs);
        }
    }
}
