// Part of the stand-in for MvvmCross's Android part: the binding engine (Cirrious.MvvmCross.Binding.*) and its
// Android side (Cirrious.MvvmCross.Binding.Droid.*) - binding contexts, binding inflation and target bindings.
//
// How binding works:
//   BindingInflate(layoutId, parent) inflates through the host's LayoutInflater (a clone of it carrying a
//   factory). The factory creates each view (a class may also be named by its short name, Mvx.MvxListView, when
//   it is in the setup's AndroidViewAssemblies or this stand-in), then reads its `local:MvxBind` and `local:MvxLang` attributes:
//     MvxBind="Target Source.Path, Converter=Name, ConverterParameter=Value, Mode=TwoWay, FallbackValue=x; Target2 ..."
//     MvxLang="Text Key; Hint OtherKey"   (the text of Key from the data context's TextSource, an IMvxLanguageBinder)
//   and registers one binding per clause with the binding context; setting the context's DataContext rebinds
//   them all. A binding watches INotifyPropertyChanged along the dotted source path (Items[2] indexes a list),
//   converts with the named converter of the registry, and sets the target on the UI thread.
//   Targets, in order: custom factories registered for the view's type (or a base type) under that name; an
//   event of the view (Click, LongClick, ItemClick, CheckedChange...) bound to an ICommand (executed when
//   CanExecute; a Click target also follows CanExecute with Enabled); a property of the view (values converted
//   to its type, e.g. bool -> ViewStates); a SetName(value) method; Visible/Hidden (bool -> Visibility).
//   EditText Text, CompoundButton Checked, SeekBar Progress and any property P with a PChanged event are two-way
//   by default (the view's change is written back to the source, through ConvertBack).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Input;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Bindings;
using Cirrious.MvvmCross.Binding.Bindings.Target;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Target;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.Binding.Parse.Binding.Lang;
using Cirrious.MvvmCross.Localization;

namespace Cirrious.MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContext : IMvxDataConsumer
    {
        event EventHandler DataContextChanged;
        void RegisterBinding(object target, IMvxUpdateableBinding binding);
        void ClearAllBindings();
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }

    /// <summary>The bindings of one view tree and the object they read from; a new DataContext rebinds them all.</summary>
    public class MvxBindingContext : IMvxBindingContext
    {
        private readonly List<KeyValuePair<object, IMvxUpdateableBinding>> _bindings = new List<KeyValuePair<object, IMvxUpdateableBinding>>();
        private object _dataContext;

        public MvxBindingContext(object dataContext = null) { _dataContext = dataContext; }

        public event EventHandler DataContextChanged;

        public object DataContext
        {
            get { return _dataContext; }
            set
            {
                if (ReferenceEquals(_dataContext, value)) return;
                _dataContext = value;
                foreach (var binding in _bindings.ToList()) binding.Value.DataContext = value;
                DataContextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void RegisterBinding(object target, IMvxUpdateableBinding binding)
        {
            _bindings.Add(new KeyValuePair<object, IMvxUpdateableBinding>(target, binding));
            binding.DataContext = _dataContext;
        }

        public void ClearAllBindings()
        {
            foreach (var binding in _bindings) binding.Value.Dispose();
            _bindings.Clear();
        }
    }
}

namespace Cirrious.MvvmCross.Binding.Bindings.Target
{
    public class MvxTargetChangedEventArgs : EventArgs
    {
        public MvxTargetChangedEventArgs(object value) { Value = value; }

        public object Value { get; private set; }
    }

    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetType { get; }
        MvxBindingMode DefaultMode { get; }
        void SetValue(object value);
        void SubscribeToEvents();
        event EventHandler<MvxTargetChangedEventArgs> ValueChanged;
    }

    public abstract class MvxTargetBinding : IMvxTargetBinding
    {
        protected MvxTargetBinding(object target) { Target = target; }

        protected object Target { get; private set; }
        public abstract Type TargetType { get; }
        public virtual MvxBindingMode DefaultMode { get { return MvxBindingMode.OneWay; } }
        public event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

        public abstract void SetValue(object value);
        public virtual void SubscribeToEvents() { }

        protected virtual void FireValueChanged(object newValue) { ValueChanged?.Invoke(this, new MvxTargetChangedEventArgs(newValue)); }

        public void Dispose() { Dispose(true); }

        protected virtual void Dispose(bool isDisposing) { }
    }

    /// <summary>A target binding whose value is first made the target type where it can be.</summary>
    public abstract class MvxConvertingTargetBinding : MvxTargetBinding
    {
        protected MvxConvertingTargetBinding(object target) : base(target) { }

        public override void SetValue(object value)
        {
            var target = Target;
            if (target == null) return;
            object converted;
            SetValueImpl(target, MvxValueCoercion.TryCoerce(value, TargetType, out converted) ? converted : value);
        }

        protected abstract void SetValueImpl(object target, object value);
    }
}

namespace Cirrious.MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxTargetBindingFactoryRegistry
    {
        void RegisterCustomBindingFactory<TView>(string customName, Func<TView, IMvxTargetBinding> creator) where TView : class;
        bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding);
    }
}

namespace Cirrious.MvvmCross.Binding.Bindings
{
    public interface IMvxUpdateableBinding : IDisposable
    {
        object DataContext { set; }
    }

    public class MvxBindingDescription
    {
        public string TargetName { get; set; }
        public string SourcePath { get; set; }
        public IMvxValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public object FallbackValue { get; set; }
        public bool HasFallbackValue { get; set; }
        public object CommandParameter { get; set; }
        public MvxBindingMode Mode { get; set; }

        public override string ToString() { return TargetName + " " + SourcePath; }
    }

    /// <summary>Reads binding text (MvxBind and MvxLang attributes) into descriptions.</summary>
    public static class MvxBindingParser
    {
        public static IEnumerable<MvxBindingDescription> Parse(string text, bool isLanguage = false)
        {
            var result = new List<MvxBindingDescription>();
            foreach (var clause in Split(text ?? "", ';').Select(c => c.Trim()).Where(c => c.Length > 0))
            {
                var space = clause.IndexOfAny(new[] { ' ', '\t', '\r', '\n' });
                var description = new MvxBindingDescription { TargetName = space < 0 ? clause : clause.Substring(0, space), SourcePath = "" };
                var parts = Split(space < 0 ? "" : clause.Substring(space + 1), ',').Select(p => p.Trim()).ToList();
                for (var i = 0; i < parts.Count; i++)
                {
                    var equals = TopLevelIndexOf(parts[i], '=');
                    if (equals < 0)
                    {
                        if (i == 0) description.SourcePath = Unquote(parts[i]);
                        continue;
                    }
                    var value = Unquote(parts[i].Substring(equals + 1).Trim());
                    switch (parts[i].Substring(0, equals).Trim())
                    {
                        case "Path":
                        case "Source": description.SourcePath = value; break;
                        case "Converter": description.Converter = FindConverter(value); break;
                        case "ConverterParameter": description.ConverterParameter = value; break;
                        case "FallbackValue": description.FallbackValue = value; description.HasFallbackValue = true; break;
                        case "CommandParameter": description.CommandParameter = value; break;
                        case "Mode": description.Mode = (MvxBindingMode)Enum.Parse(typeof(MvxBindingMode), value, true); break;
                        default: Mvx.Warning("Unknown binding option {0} in '{1}'", parts[i], clause); break;
                    }
                }
                if (isLanguage)
                {
                    description.ConverterParameter = description.SourcePath;
                    description.SourcePath = "TextSource";
                    description.Converter = new MvxLanguageConverter();
                    IMvxLanguageBindingParser parser;
                    if (description.Mode == MvxBindingMode.Default)
                        description.Mode = Mvx.TryResolve(out parser) && parser.DefaultBindingMode != MvxBindingMode.Default ? parser.DefaultBindingMode : MvxBindingMode.OneTime;
                }
                result.Add(description);
            }
            return result;
        }

        private static IMvxValueConverter FindConverter(string name)
        {
            IMvxValueConverterLookup lookup;
            var converter = Mvx.TryResolve(out lookup) ? lookup.Find(name) : null;
            if (converter == null) Mvx.Warning("Could not find value converter {0}", name);
            return converter;
        }

        private static IEnumerable<string> Split(string text, char separator)
        {
            var start = 0;
            char quote = '\0';
            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (quote != '\0') { if (c == '\\') i++; else if (c == quote) quote = '\0'; }
                else if (c == '\'' || c == '"') quote = c;
                else if (c == separator) { yield return text.Substring(start, i - start); start = i + 1; }
            }
            yield return text.Substring(start);
        }

        private static int TopLevelIndexOf(string text, char c)
        {
            var quoted = text.IndexOfAny(new[] { '\'', '"' });
            var index = text.IndexOf(c);
            return quoted >= 0 && quoted < index ? -1 : index;
        }

        private static string Unquote(string text)
        {
            if (text.Length < 2 || (text[0] != '\'' && text[0] != '"') || text[text.Length - 1] != text[0]) return text;
            var result = new StringBuilder();
            for (var i = 1; i < text.Length - 1; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length - 1) i++;
                result.Append(text[i]);
            }
            return result.ToString();
        }
    }

    /// <summary>MvxLang: the data context's TextSource gives the text of the key in the parameter.</summary>
    internal sealed class MvxLanguageConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var binder = value as IMvxLanguageBinder;
            return binder == null ? MvxBindingConstant.UnsetValue : binder.GetText(parameter as string);
        }
    }

    /// <summary>
    /// Follows a dotted source path (A.B[2].C) from a root object: reads and writes its value and calls back
    /// when a property along the path changes (INotifyPropertyChanged), re-following the path from there.
    /// </summary>
    internal sealed class MvxSourcePath : IDisposable
    {
        private readonly KeyValuePair<string, string>[] _steps;
        private readonly Action _changed;
        private readonly List<KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>> _subscriptions = new List<KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>>();
        private object _root;

        public MvxSourcePath(string path, Action changed)
        {
            _changed = changed;
            _steps = (path ?? "").Split('.').Select(s => s.Trim()).Where(s => s.Length > 0).Select(s =>
            {
                var bracket = s.IndexOf('[');
                return bracket < 0 ? new KeyValuePair<string, string>(s, null) : new KeyValuePair<string, string>(s.Substring(0, bracket), s.Substring(bracket + 1).TrimEnd(']').Trim('\'', '"'));
            }).ToArray();
        }

        public Type SourceType { get; private set; }

        public object Root
        {
            set { _root = value; Subscribe(); }
        }

        private void Subscribe()
        {
            Unsubscribe();
            var node = _root;
            for (var i = 0; i < _steps.Length && node != null; i++)
            {
                var name = _steps[i].Key;
                var npc = node as INotifyPropertyChanged;
                if (npc != null)
                {
                    PropertyChangedEventHandler handler = (s, e) =>
                    {
                        if (!string.IsNullOrEmpty(e.PropertyName) && e.PropertyName != name && e.PropertyName != "Item[]") return;
                        Subscribe();
                        _changed();
                    };
                    npc.PropertyChanged += handler;
                    _subscriptions.Add(new KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>(npc, handler));
                }
                Type ignored;
                if (!TryRead(node, _steps[i], out node, out ignored)) return;
            }
        }

        private void Unsubscribe()
        {
            foreach (var subscription in _subscriptions) subscription.Key.PropertyChanged -= subscription.Value;
            _subscriptions.Clear();
        }

        /// <summary>False when the path cannot be followed to its end (a null on the way, a missing property).</summary>
        public bool TryGetValue(out object value)
        {
            value = _root;
            if (value == null) return false;
            for (var i = 0; i < _steps.Length; i++)
            {
                Type type;
                if (value == null || !TryRead(value, _steps[i], out value, out type)) return false;
                SourceType = type;
            }
            return true;
        }

        public bool TrySetValue(object value)
        {
            if (_steps.Length == 0) return false;
            var node = _root;
            Type type;
            for (var i = 0; i < _steps.Length - 1; i++)
                if (node == null || !TryRead(node, _steps[i], out node, out type)) return false;
            var last = _steps[_steps.Length - 1];
            var property = node == null || last.Value != null ? null : MvxReflection.FindProperty(node.GetType(), last.Key);
            object converted;
            if (property == null || !property.CanWrite || !MvxValueCoercion.TryCoerce(value, property.PropertyType, out converted)) return false;
            property.SetValue(node, converted);
            return true;
        }

        private static bool TryRead(object node, KeyValuePair<string, string> step, out object value, out Type type)
        {
            value = node;
            type = node.GetType();
            if (step.Key.Length > 0)
            {
                var property = MvxReflection.FindProperty(node.GetType(), step.Key);
                if (property == null || property.GetIndexParameters().Length > 0)
                {
                    Mvx.Warning("Binding: property {0} not found on {1}", step.Key, node.GetType().Name);
                    return false;
                }
                value = property.GetValue(node);
                type = property.PropertyType;
            }
            if (step.Value == null) return true;
            if (value == null) return false;
            int index;
            var list = value as IList;
            var dictionary = value as IDictionary;
            if (list != null && int.TryParse(step.Value, out index)) value = index >= 0 && index < list.Count ? list[index] : null;
            else if (dictionary != null) value = dictionary.Contains(step.Value) ? dictionary[step.Value] : null;
            else return false;
            type = value?.GetType() ?? typeof(object);
            return value != null;
        }

        public void Dispose() { Unsubscribe(); }
    }

    /// <summary>
    /// One binding: a source path, an optional converter and a target binding. Source changes update the
    /// target on the UI thread; in TwoWay and OneWayToSource modes target changes go back to the source.
    /// </summary>
    public class MvxFullBinding : IMvxUpdateableBinding
    {
        private readonly MvxBindingDescription _description;
        private readonly IMvxTargetBinding _target;
        private readonly MvxSourcePath _source;
        private readonly MvxBindingMode _mode;
        private bool _settingTarget;
        private bool _disposed;

        public MvxFullBinding(MvxBindingDescription description, IMvxTargetBinding target)
        {
            _description = description;
            _target = target;
            _mode = description.Mode != MvxBindingMode.Default ? description.Mode
                : target.DefaultMode != MvxBindingMode.Default ? target.DefaultMode : MvxBindingMode.OneWay;
            _source = new MvxSourcePath(description.SourcePath, OnSourceChanged);
            target.SubscribeToEvents();
            if (_mode == MvxBindingMode.TwoWay || _mode == MvxBindingMode.OneWayToSource) target.ValueChanged += OnTargetChanged;
        }

        public object DataContext
        {
            set
            {
                _source.Root = value;
                if (_mode == MvxBindingMode.OneWayToSource) return;
                UpdateTarget();
            }
        }

        private void OnSourceChanged()
        {
            if (_mode != MvxBindingMode.OneWay && _mode != MvxBindingMode.TwoWay) return;
            var dispatcher = MvxSingleton<IMvxMainThreadDispatcher>.Instance;
            if (dispatcher != null) dispatcher.RequestMainThreadAction(UpdateTarget);
            else UpdateTarget();
        }

        private void UpdateTarget()
        {
            if (_disposed) return;
            object value;
            if (!_source.TryGetValue(out value)) value = MvxBindingConstant.UnsetValue;
            else if (_description.Converter != null)
            {
                try { value = _description.Converter.Convert(value, _target.TargetType, _description.ConverterParameter, CultureInfo.CurrentUICulture); }
                catch (Exception e)
                {
                    Mvx.Warning("Binding {0}: converter failed: {1}", _description, e.Message);
                    value = MvxBindingConstant.UnsetValue;
                }
            }
            if (value == MvxBindingConstant.UnsetValue)
            {
                if (!_description.HasFallbackValue) return;
                value = _description.FallbackValue;
            }
            var commandTarget = _target as MvxEventCommandTargetBinding;
            if (commandTarget != null) commandTarget.CommandParameter = _description.CommandParameter;
            _settingTarget = true;
            try { _target.SetValue(value); }
            catch (Exception e) { Mvx.Warning("Binding {0}: problem setting the target: {1}", _description, e.ToLongString()); }
            finally { _settingTarget = false; }
        }

        private void OnTargetChanged(object sender, MvxTargetChangedEventArgs e)
        {
            if (_settingTarget || _disposed) return;
            var value = e.Value;
            if (_description.Converter != null)
            {
                try { value = _description.Converter.ConvertBack(value, _source.SourceType ?? typeof(object), _description.ConverterParameter, CultureInfo.CurrentUICulture); }
                catch (Exception ex)
                {
                    Mvx.Warning("Binding {0}: converting back failed: {1}", _description, ex.Message);
                    return;
                }
                if (value == MvxBindingConstant.UnsetValue) return;
            }
            if (!_source.TrySetValue(value)) Mvx.Warning("Binding {0}: could not write {1} back to the source", _description, value);
        }

        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;
            _source.Dispose();
            _target.ValueChanged -= OnTargetChanged;
            _target.Dispose();
        }
    }

    internal static class MvxReflection
    {
        /// <summary>The public instance property of that name, taken from the most derived type that declares it.</summary>
        public static PropertyInfo FindProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var property = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null) return property;
            }
            return type.GetInterfaces().Select(i => i.GetProperty(name)).FirstOrDefault(p => p != null);
        }
    }
}

namespace Cirrious.MvvmCross.Binding
{
    /// <summary>Makes a bound value the type a target or source property takes.</summary>
    internal static class MvxValueCoercion
    {
        public static bool TryCoerce(object value, Type type, out object result)
        {
            result = value;
            if (type == null || type == typeof(object)) return true;
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null)
            {
                result = type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
                return true;
            }
            if (type.IsInstanceOfType(value)) return true;
            try
            {
                if (underlying == typeof(string)) result = System.Convert.ToString(value, CultureInfo.CurrentUICulture);
                else if (underlying == typeof(ViewStates) && value is bool) result = (bool)value ? ViewStates.Visible : ViewStates.Gone;
                else if (underlying == typeof(Java.Lang.ICharSequence)) result = new Java.Lang.String(value.ToString());
                else if (underlying == typeof(Android.Graphics.Color) && value is int) result = new Android.Graphics.Color((int)value);
                else if (underlying.IsEnum) result = value is string ? Enum.Parse(underlying, (string)value, true) : Enum.ToObject(underlying, value);
                else if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(underlying)) result = System.Convert.ChangeType(value, underlying, CultureInfo.CurrentUICulture);
                else return false;
                return true;
            }
            catch (Exception)
            {
                result = value;
                return false;
            }
        }
    }
}

namespace Cirrious.MvvmCross.Binding.Droid.Target
{
    /// <summary>Base of the app's Android target bindings: SetValueImpl gets the view and the value.</summary>
    public abstract class MvxAndroidTargetBinding : MvxConvertingTargetBinding
    {
        protected MvxAndroidTargetBinding(object target) : base(target) { }

        protected Cirrious.CrossCore.Droid.IMvxAndroidGlobals AndroidGlobals { get { return Mvx.Resolve<Cirrious.CrossCore.Droid.IMvxAndroidGlobals>(); } }
    }

    /// <summary>A property of the view; two-way when the view tells of its changes (ChangeEvent).</summary>
    internal sealed class MvxPropertyTargetBinding : MvxTargetBinding
    {
        private readonly PropertyInfo _property;
        private readonly EventInfo _changeEvent;
        private Delegate _handler;

        public MvxPropertyTargetBinding(object target, PropertyInfo property, EventInfo changeEvent) : base(target)
        {
            _property = property;
            _changeEvent = changeEvent;
        }

        public override Type TargetType { get { return _property.PropertyType; } }
        public override MvxBindingMode DefaultMode { get { return _changeEvent != null ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay; } }

        public override void SetValue(object value)
        {
            object converted;
            if (!MvxValueCoercion.TryCoerce(value, _property.PropertyType, out converted))
                throw new InvalidCastException("Cannot give " + value + " to " + _property.Name + " (" + _property.PropertyType.Name + ")");
            if (!Equals(_property.GetValue(Target), converted)) _property.SetValue(Target, converted);
        }

        public override void SubscribeToEvents()
        {
            if (_changeEvent == null || _handler != null) return;
            _handler = MvxEvents.Subscribe(Target, _changeEvent, (s, e) => FireValueChanged(_property.GetValue(Target)));
        }

        protected override void Dispose(bool isDisposing)
        {
            if (_handler != null) _changeEvent.RemoveEventHandler(Target, _handler);
            _handler = null;
        }
    }

    /// <summary>An event of the view bound to an ICommand: the event executes the command (when CanExecute).</summary>
    internal sealed class MvxEventCommandTargetBinding : MvxTargetBinding
    {
        private readonly EventInfo _event;
        private Delegate _handler;
        private ICommand _command;

        public MvxEventCommandTargetBinding(object target, EventInfo @event) : base(target) { _event = @event; }

        public object CommandParameter { get; set; }
        public override Type TargetType { get { return typeof(ICommand); } }

        public override void SetValue(object value)
        {
            if (_command != null) _command.CanExecuteChanged -= OnCanExecuteChanged;
            _command = value as ICommand;
            if (_command != null) _command.CanExecuteChanged += OnCanExecuteChanged;
            OnCanExecuteChanged(this, EventArgs.Empty);
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            var view = Target as View;
            if (_event.Name == "Click" && view != null) view.Enabled = _command == null || _command.CanExecute(CommandParameter);
        }

        public override void SubscribeToEvents()
        {
            if (_handler == null) _handler = MvxEvents.Subscribe(Target, _event, OnEvent);
        }

        private void OnEvent(object sender, EventArgs e)
        {
            var parameter = CommandParameter;
            var position = e.GetType().GetProperty("Position");
            var adapter = sender is AdapterView ? MvxReflection.FindProperty(sender.GetType(), "Adapter")?.GetValue(sender) as IMvxAdapter : null;
            if (parameter == null && position != null && adapter != null) parameter = adapter.GetRawItem((int)position.GetValue(e));
            if (_command != null && _command.CanExecute(parameter)) _command.Execute(parameter);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (_handler != null) _event.RemoveEventHandler(Target, _handler);
            if (_command != null) _command.CanExecuteChanged -= OnCanExecuteChanged;
            _handler = null;
        }
    }

    /// <summary>A one-argument SetName(value) method of the view (SetTextColor, SetBackgroundColor...).</summary>
    internal sealed class MvxMethodTargetBinding : MvxTargetBinding
    {
        private readonly MethodInfo _method;

        public MvxMethodTargetBinding(object target, MethodInfo method) : base(target) { _method = method; }

        public override Type TargetType { get { return _method.GetParameters()[0].ParameterType; } }

        public override void SetValue(object value)
        {
            object converted;
            if (MvxValueCoercion.TryCoerce(value, TargetType, out converted)) _method.Invoke(Target, new[] { converted });
        }
    }

    /// <summary>Visible (true shows the view) and Hidden (true hides it): a bool for the view's Visibility.</summary>
    internal sealed class MvxVisibleTargetBinding : MvxTargetBinding
    {
        private readonly bool _hidden;

        public MvxVisibleTargetBinding(View view, bool hidden) : base(view) { _hidden = hidden; }

        public override Type TargetType { get { return typeof(bool); } }

        public override void SetValue(object value)
        {
            var visible = value is bool ? (bool)value : value != null;
            ((View)Target).Visibility = visible != _hidden ? ViewStates.Visible : ViewStates.Gone;
        }
    }

    internal static class MvxEvents
    {
        private sealed class Relay
        {
            public EventHandler Action;
            public void Invoke(object sender, EventArgs e) { Action(sender, e); }
        }

        /// <summary>An event whose handlers take (object sender, some EventArgs).</summary>
        public static bool IsStandard(EventInfo @event)
        {
            var parameters = @event?.EventHandlerType.GetMethod("Invoke").GetParameters();
            return parameters != null && parameters.Length == 2 && typeof(EventArgs).IsAssignableFrom(parameters[1].ParameterType);
        }

        /// <summary>Adds a handler to an event of any EventHandler-like delegate type.</summary>
        public static Delegate Subscribe(object target, EventInfo @event, EventHandler action)
        {
            var relay = new Relay { Action = action };
            var handler = Delegate.CreateDelegate(@event.EventHandlerType, relay, typeof(Relay).GetMethod("Invoke"));
            @event.AddEventHandler(target, handler);
            return handler;
        }
    }

    /// <summary>
    /// The target bindings: custom factories by view type and name first, then events, properties, SetName
    /// methods of the view.
    /// </summary>
    public class MvxAndroidTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private readonly Dictionary<KeyValuePair<Type, string>, Func<object, IMvxTargetBinding>> _custom = new Dictionary<KeyValuePair<Type, string>, Func<object, IMvxTargetBinding>>();

        public void RegisterCustomBindingFactory<TView>(string customName, Func<TView, IMvxTargetBinding> creator) where TView : class
        {
            _custom[new KeyValuePair<Type, string>(typeof(TView), customName)] = view => creator((TView)view);
        }

        public bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding)
        {
            binding = null;
            if (target == null) return false;
            var type = target.GetType();
            for (var t = type; t != null; t = t.BaseType)
            {
                Func<object, IMvxTargetBinding> factory;
                if (_custom.TryGetValue(new KeyValuePair<Type, string>(t, targetName), out factory)) return (binding = factory(target)) != null;
            }
            var @event = type.GetEvent(targetName, BindingFlags.Public | BindingFlags.Instance);
            if (MvxEvents.IsStandard(@event))
            {
                binding = new MvxEventCommandTargetBinding(target, @event);
                return true;
            }
            var property = MvxReflection.FindProperty(type, targetName);
            if (property != null && property.CanWrite && property.GetSetMethod() != null)
            {
                var changeName = targetName == "Text" ? (target is EditText ? "TextChanged" : null)
                    : targetName == "Checked" ? "CheckedChange" : targetName == "Progress" ? "ProgressChanged" : targetName + "Changed";
                var changeEvent = changeName == null ? null : type.GetEvent(changeName);
                binding = new MvxPropertyTargetBinding(target, property, MvxEvents.IsStandard(changeEvent) ? changeEvent : null);
                return true;
            }
            var method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(m => m.Name == "Set" + targetName && m.GetParameters().Length == 1);
            if (method != null) binding = new MvxMethodTargetBinding(target, method);
            return binding != null;
        }
    }
}

namespace Cirrious.MvvmCross.Binding.Droid.ResourceHelpers
{
    /// <summary>The app's resource ids that the binding layer reads (MvxImageView's MvxSource attribute).</summary>
    public interface IMvxAndroidBindingResource
    {
        int[] ImageViewStylableGroupId { get; }
        int SourceBindId { get; }
    }

    public class MvxAndroidBindingResource : MvxSingleton<IMvxAndroidBindingResource>, IMvxAndroidBindingResource
    {
        public int[] ImageViewStylableGroupId { get { return new[] { Android.Content.Res.Resources.Instance.GetIdentifier("MvxSource", "attr", null) }; } }
        /// <summary>
        /// This stub always gives 0. In MvvmCross, this index comes from the app's generated
        /// Resource.Styleable class.
        /// </summary>
        public int SourceBindId { get { return 0; } }
    }
}

namespace Cirrious.MvvmCross.Binding.Droid.BindingContext
{
    public interface IMvxLayoutInflaterHolder
    {
        LayoutInflater LayoutInflater { get; }
    }

    public interface IMvxAndroidBindingContext : IMvxBindingContext
    {
        IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }
        View BindingInflate(int resourceId, ViewGroup viewGroup);
        View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot);
    }

    /// <summary>A binding context that inflates layouts and binds their MvxBind/MvxLang attributes to itself.</summary>
    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        private readonly Context _droidContext;

        public MvxAndroidBindingContext(Context droidContext, IMvxLayoutInflaterHolder layoutInflaterHolder, object source = null) : base(source)
        {
            _droidContext = droidContext;
            LayoutInflaterHolder = layoutInflaterHolder;
        }

        public IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }

        public View BindingInflate(int resourceId, ViewGroup viewGroup) { return BindingInflate(resourceId, viewGroup, viewGroup != null); }

        public virtual View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            var inflater = LayoutInflaterHolder?.LayoutInflater ?? LayoutInflater.From(_droidContext ?? viewGroup?.Context ?? Android.App.Application.Context);
            var bindingInflater = inflater.CloneInContext(inflater.Context ?? _droidContext);
            bindingInflater.Factory = new MvxBindingLayoutInflaterFactory(this);
            using (MvxAndroidBindingContextHelpers.Use(this)) return bindingInflater.Inflate(resourceId, viewGroup, attachToRoot);
        }
    }

    /// <summary>The inflater's factory: creates each view, then binds its MvxBind and MvxLang attributes.</summary>
    public class MvxBindingLayoutInflaterFactory : Java.Lang.Object, LayoutInflater.IFactory
    {
        private readonly IMvxBindingContext _bindingContext;

        public MvxBindingLayoutInflaterFactory(IMvxBindingContext bindingContext) { _bindingContext = bindingContext; }

        public View OnCreateView(string name, Context context, IAttributeSet attrs)
        {
            var type = LayoutInflater.FindViewType(name) ?? FindShortName(name);
            var view = LayoutInflater.CreateView(type?.AssemblyQualifiedName ?? name, context, attrs);
            Bind(view, attrs.GetAttributeValue(null, "MvxBind"), false);
            Bind(view, attrs.GetAttributeValue(null, "MvxLang"), true);
            return view;
        }

        /// <summary>A view class named by its short name (Mvx.MvxListView, MvxRecyclerView) in the setup's AndroidViewAssemblies.</summary>
        private static Type FindShortName(string name)
        {
            var shortName = name.Substring(name.LastIndexOf('.') + 1);
            return Cirrious.MvvmCross.Droid.Platform.MvxAndroidSetup.InflationAssemblies.Concat(new[] { typeof(View).Assembly }).Distinct()
                .SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == shortName && !t.IsAbstract && typeof(View).IsAssignableFrom(t));
        }

        private void Bind(View view, string text, bool isLanguage)
        {
            if (string.IsNullOrWhiteSpace(text)) return;
            IMvxTargetBindingFactoryRegistry registry;
            if (!Mvx.TryResolve(out registry)) registry = new MvxAndroidTargetBindingFactoryRegistry();
            foreach (var description in MvxBindingParser.Parse(text, isLanguage))
            {
                IMvxTargetBinding target;
                if (registry.TryCreateBinding(view, description.TargetName, out target)) _bindingContext.RegisterBinding(view, new MvxFullBinding(description, target));
                else Mvx.Warning("No binding target {0} on {1}", description.TargetName, view.GetType().Name);
            }
        }
    }

    public static class MvxAndroidBindingContextHelpers
    {
        [ThreadStatic] private static Stack<IMvxAndroidBindingContext> _current;

        /// <summary>The binding context that is inflating a layout now (controls made by that inflation use it).</summary>
        public static IMvxAndroidBindingContext Current()
        {
            return _current == null || _current.Count == 0 ? null : _current.Peek();
        }

        internal static IDisposable Use(IMvxAndroidBindingContext context)
        {
            (_current ?? (_current = new Stack<IMvxAndroidBindingContext>())).Push(context);
            return new Popper();
        }

        private sealed class Popper : IDisposable
        {
            public void Dispose() { _current.Pop(); }
        }
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup)
        {
            return ((IMvxAndroidBindingContext)owner.BindingContext).BindingInflate(resourceId, viewGroup);
        }

        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            return ((IMvxAndroidBindingContext)owner.BindingContext).BindingInflate(resourceId, viewGroup, attachToRoot);
        }
    }
}
