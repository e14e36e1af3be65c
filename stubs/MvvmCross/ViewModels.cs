// Stand-in for MvvmCross 3's Cirrious.MvvmCross.ViewModels and Cirrious.MvvmCross.Views: property change
// notification, view models with Init parameters and Start, navigation requests handed to the view
// dispatcher, bundles, the application and its start, interactions. Written from how the app calls it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.Platform;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.ViewModels
{
    public interface IMvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        void RaisePropertyChanged<T>(Expression<Func<T>> property);
        void RaisePropertyChanged(string whichProperty);
        void RaisePropertyChanged(PropertyChangedEventArgs changedArgs);
        bool ShouldAlwaysRaiseInpcOnUserInterfaceThread();
        void ShouldAlwaysRaiseInpcOnUserInterfaceThread(bool value);
    }

    /// <summary>
    /// Raises PropertyChanged on the main thread (through the dispatcher) unless told otherwise.
    /// </summary>
    public abstract class MvxNotifyPropertyChanged : MvxMainThreadDispatchingObject, IMvxNotifyPropertyChanged
    {
        private bool _shouldAlwaysRaiseInpcOnUserInterfaceThread = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool ShouldAlwaysRaiseInpcOnUserInterfaceThread() { return _shouldAlwaysRaiseInpcOnUserInterfaceThread; }

        public void ShouldAlwaysRaiseInpcOnUserInterfaceThread(bool value) { _shouldAlwaysRaiseInpcOnUserInterfaceThread = value; }

        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            // Only a plain member access, possibly wrapped in a conversion, yields a name here.
            // Any other lambda gives a null name, which listeners take as all properties changed,
            // and fields or static members also pass. MvvmCross throws for all of these.
            var body = property.Body as MemberExpression ?? (property.Body as UnaryExpression)?.Operand as MemberExpression;
            RaisePropertyChanged(body?.Member.Name);
        }

        public virtual void RaisePropertyChanged([CallerMemberName] string whichProperty = "")
        {
            RaisePropertyChanged(new PropertyChangedEventArgs(whichProperty));
        }

        public virtual void RaiseAllPropertiesChanged()
        {
            RaisePropertyChanged(new PropertyChangedEventArgs(string.Empty));
        }

        public virtual void RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
        {
            Action raise = () => PropertyChanged?.Invoke(this, changedArgs);
            if (_shouldAlwaysRaiseInpcOnUserInterfaceThread) InvokeOnMainThread(raise);
            else raise();
        }

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value)) return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }

    public class MvxRequestedBy
    {
        public static readonly MvxRequestedBy Unknown = new MvxRequestedBy(MvxRequestedByType.Unknown);
        public static readonly MvxRequestedBy Bookmark = new MvxRequestedBy(MvxRequestedByType.Bookmark);
        public static readonly MvxRequestedBy UserAction = new MvxRequestedBy(MvxRequestedByType.UserAction);

        public MvxRequestedBy() : this(MvxRequestedByType.Unknown) { }

        public MvxRequestedBy(MvxRequestedByType type, string additionalInfo = null)
        {
            Type = type;
            AdditionalInfo = additionalInfo;
        }

        public MvxRequestedByType Type { get; set; }
        public string AdditionalInfo { get; set; }
    }

    public enum MvxRequestedByType
    {
        Unknown,
        Bookmark,
        UserAction,
        Other
    }

    public interface IMvxBundle
    {
        IDictionary<string, string> Data { get; }
        void Write(object toStore);
        T Read<T>() where T : new();
        object Read(Type type);
        IEnumerable<object> CreateArgumentList(IEnumerable<ParameterInfo> requiredParameters, string debugText);
    }

    /// <summary>
    /// Navigation and saved-state values, kept as strings by property name.
    /// </summary>
    public class MvxBundle : IMvxBundle
    {
        public MvxBundle() : this(new Dictionary<string, string>()) { }

        public MvxBundle(IDictionary<string, string> data)
        {
            Data = data ?? new Dictionary<string, string>();
        }

        public IDictionary<string, string> Data { get; private set; }

        public void Write(object toStore)
        {
            foreach (var pair in toStore.ToSimplePropertyDictionary()) Data[pair.Key] = pair.Value;
        }

        public T Read<T>() where T : new() { return (T)Read(typeof(T)); }

        public object Read(Type type)
        {
            var result = Activator.CreateInstance(type);
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite))
            {
                string text;
                if (Data.TryGetValue(property.Name, out text)) property.SetValue(result, MvxSimpleValueConverter.FromString(text, property.PropertyType));
            }
            return result;
        }

        public IEnumerable<object> CreateArgumentList(IEnumerable<ParameterInfo> requiredParameters, string debugText)
        {
            foreach (var parameter in requiredParameters)
            {
                string text;
                if (Data.TryGetValue(parameter.Name, out text)) yield return MvxSimpleValueConverter.FromString(text, parameter.ParameterType);
                else if (parameter.HasDefaultValue) yield return parameter.DefaultValue;
                else yield return parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null;
            }
        }
    }

    public class MvxViewModelRequest
    {
        public MvxViewModelRequest() { }

        public MvxViewModelRequest(Type viewModelType, IMvxBundle parameterBundle, IMvxBundle presentationBundle, MvxRequestedBy requestedBy)
        {
            ViewModelType = viewModelType;
            ParameterValues = parameterBundle?.Data ?? new Dictionary<string, string>();
            PresentationValues = presentationBundle?.Data ?? new Dictionary<string, string>();
            RequestedBy = requestedBy ?? MvxRequestedBy.Unknown;
        }

        public Type ViewModelType { get; set; }
        public IDictionary<string, string> ParameterValues { get; set; }
        public IDictionary<string, string> PresentationValues { get; set; }
        public MvxRequestedBy RequestedBy { get; set; }

        public static MvxViewModelRequest GetDefaultRequest(Type viewModelType)
        {
            return new MvxViewModelRequest(viewModelType, null, null, MvxRequestedBy.Unknown);
        }
    }

    public class MvxViewModelRequest<TViewModel> : MvxViewModelRequest
    {
        public MvxViewModelRequest() : this(null, null, null) { }

        public MvxViewModelRequest(IMvxBundle parameterBundle, IMvxBundle presentationBundle, MvxRequestedBy requestedBy)
            : base(typeof(TViewModel), parameterBundle, presentationBundle, requestedBy)
        {
        }
    }

    /// <summary>
    /// A view model request that carries an already built view model.
    /// </summary>
    public class MvxViewModelInstanceRequest : MvxViewModelRequest
    {
        public MvxViewModelInstanceRequest(IMvxViewModel viewModelInstance)
            : base(viewModelInstance.GetType(), null, null, MvxRequestedBy.Unknown)
        {
            ViewModelInstance = viewModelInstance;
        }

        public IMvxViewModel ViewModelInstance { get; private set; }
    }

    public class MvxPresentationHint
    {
        public MvxPresentationHint() : this(new MvxBundle()) { }

        public MvxPresentationHint(IMvxBundle body) { Body = body; }

        public IMvxBundle Body { get; private set; }
    }

    public class MvxClosePresentationHint : MvxPresentationHint
    {
        public MvxClosePresentationHint(IMvxViewModel viewModelToClose) { ViewModelToClose = viewModelToClose; }

        public IMvxViewModel ViewModelToClose { get; private set; }
    }

    public interface IMvxViewModel
    {
        MvxRequestedBy RequestedBy { get; set; }
        void Init(IMvxBundle parameters);
        void ReloadState(IMvxBundle state);
        void Start();
        void SaveState(IMvxBundle state);
    }

    /// <summary>
    /// Navigation from a view model: requests go to the registered view dispatcher.
    /// </summary>
    public abstract class MvxNavigatingObject : MvxNotifyPropertyChanged
    {
        protected IMvxViewDispatcher ViewDispatcher
        {
            get { return (IMvxViewDispatcher)MvxSingleton<IMvxMainThreadDispatcher>.Instance; }
        }

        protected bool ChangePresentation(MvxPresentationHint hint)
        {
            var dispatcher = ViewDispatcher;
            return dispatcher != null && dispatcher.ChangePresentation(hint);
        }

        protected bool ShowViewModel<TViewModel>(object parameterValuesObject = null, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
        {
            return ShowViewModel(typeof(TViewModel), parameterValuesObject, presentationBundle, requestedBy);
        }

        protected bool ShowViewModel<TViewModel>(IMvxBundle parameterBundle, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
        {
            return ShowViewModel(typeof(TViewModel), parameterBundle, presentationBundle, requestedBy);
        }

        protected bool ShowViewModel(Type viewModelType, object parameterValuesObject = null, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
        {
            var bundle = parameterValuesObject as IMvxBundle ?? new MvxBundle(parameterValuesObject.ToSimplePropertyDictionary());
            var dispatcher = ViewDispatcher;
            return dispatcher != null && dispatcher.ShowViewModel(new MvxViewModelRequest(viewModelType, bundle, presentationBundle, requestedBy));
        }
    }

    public abstract class MvxViewModel : MvxNavigatingObject, IMvxViewModel
    {
        public MvxRequestedBy RequestedBy { get; set; }

        public void Init(IMvxBundle parameters)
        {
            InitFromBundle(parameters);
            CallBundleMethods("Init", parameters);
        }

        public void ReloadState(IMvxBundle state)
        {
            ReloadFromBundle(state);
            CallBundleMethods("ReloadState", state);
        }

        public virtual void Start() { }

        public void SaveState(IMvxBundle state)
        {
            SaveStateToBundle(state);
            foreach (var method in GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                         .Where(m => m.Name == "SaveState" && m.GetParameters().Length == 0 && m.ReturnType != typeof(void)))
            {
                state.Write(method.Invoke(this, new object[0]));
            }
        }

        protected virtual void InitFromBundle(IMvxBundle parameters) { }

        protected virtual void ReloadFromBundle(IMvxBundle state) { }

        protected virtual void SaveStateToBundle(IMvxBundle bundle) { }

        protected bool Close(IMvxViewModel viewModel)
        {
            return ChangePresentation(new MvxClosePresentationHint(viewModel));
        }

        /// <summary>
        /// Calls each public method of that name: a single complex parameter is read whole from the
        /// bundle, simple parameters are read by name.
        /// </summary>
        private void CallBundleMethods(string methodName, IMvxBundle bundle)
        {
            bundle = bundle ?? new MvxBundle();
            var methods = GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.Name == methodName && !m.IsSpecialName && m.GetParameters().All(p => p.ParameterType != typeof(IMvxBundle)));
            foreach (var method in methods)
            {
                var parameters = method.GetParameters();
                object[] arguments;
                if (parameters.Length == 1 && !MvxSimpleValueConverter.IsSimple(parameters[0].ParameterType))
                {
                    arguments = new[] { bundle.Read(parameters[0].ParameterType) };
                }
                else
                {
                    arguments = bundle.CreateArgumentList(parameters, methodName).ToArray();
                }
                method.Invoke(this, arguments);
            }
        }
    }

    public interface IMvxViewModelLocator
    {
        IMvxViewModel Load(Type viewModelType, IMvxBundle parameterValues, IMvxBundle savedState);
    }

    public class MvxDefaultViewModelLocator : IMvxViewModelLocator
    {
        public virtual IMvxViewModel Load(Type viewModelType, IMvxBundle parameterValues, IMvxBundle savedState)
        {
            IMvxViewModel viewModel;
            try
            {
                viewModel = (IMvxViewModel)Mvx.IocConstruct(viewModelType);
            }
            catch (Exception exception)
            {
                throw exception.MvxWrap("Problem creating viewModel of type {0}", viewModelType.Name);
            }

            CallCustomInitMethods(viewModel, parameterValues);
            if (savedState != null) CallReloadStateMethods(viewModel, savedState);
            viewModel.Start();
            return viewModel;
        }

        protected void CallCustomInitMethods(IMvxViewModel viewModel, IMvxBundle parameterValues)
        {
            viewModel.Init(parameterValues ?? new MvxBundle());
        }

        protected void CallReloadStateMethods(IMvxViewModel viewModel, IMvxBundle savedState)
        {
            viewModel.ReloadState(savedState);
        }
    }

    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState);
    }

    /// <summary>
    /// Builds the view model of a request through the application's locator.
    /// </summary>
    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState)
        {
            var instanceRequest = request as MvxViewModelInstanceRequest;
            if (instanceRequest != null) return instanceRequest.ViewModelInstance;
            var locator = Mvx.Resolve<IMvxViewModelLocatorFinder>().FindViewModelLocator(request);
            return locator.Load(request.ViewModelType, new MvxBundle(request.ParameterValues), savedState);
        }
    }

    public interface IMvxViewModelLocatorFinder
    {
        IMvxViewModelLocator FindViewModelLocator(MvxViewModelRequest request);
    }

    public interface IMvxAppStart
    {
        void Start(object hint = null);
    }

    public class MvxAppStart<TViewModel> : IMvxAppStart where TViewModel : IMvxViewModel
    {
        public void Start(object hint = null)
        {
            var dispatcher = (IMvxViewDispatcher)MvxSingleton<IMvxMainThreadDispatcher>.Instance;
            // This stub turns the hint into the start view model's Init parameters, whereas
            // MvvmCross's default app start ignores any hint and shows the view model with no
            // parameters. The dispatcher is also not checked for null here, so a missing one
            // throws, where MvvmCross's navigation just returns false.
            dispatcher.ShowViewModel(new MvxViewModelRequest<TViewModel>(hint == null ? null : new MvxBundle(hint.ToSimplePropertyDictionary()), null, MvxRequestedBy.Unknown));
        }
    }

    public interface IMvxApplication : IMvxViewModelLocatorFinder
    {
        void Initialize();
    }

    public class MvxApplication : IMvxApplication
    {
        private IMvxViewModelLocator _defaultLocator;

        public virtual void Initialize() { }

        protected virtual IMvxViewModelLocator CreateDefaultViewModelLocator()
        {
            return new MvxDefaultViewModelLocator();
        }

        public IMvxViewModelLocator FindViewModelLocator(MvxViewModelRequest request)
        {
            return _defaultLocator ?? (_defaultLocator = CreateDefaultViewModelLocator());
        }

        protected void RegisterAppStart<TViewModel>() where TViewModel : IMvxViewModel
        {
            Mvx.RegisterSingleton<IMvxAppStart>(new MvxAppStart<TViewModel>());
        }

        protected void RegisterAppStart(IMvxAppStart appStart)
        {
            Mvx.RegisterSingleton(appStart);
        }
    }

    public interface IMvxInteraction<T>
    {
        event EventHandler<MvxValueEventArgs<T>> Requested;
    }

    public class MvxInteraction<T> : IMvxInteraction<T>
    {
        public event EventHandler<MvxValueEventArgs<T>> Requested;

        public void Raise(T request)
        {
            Requested?.Invoke(this, new MvxValueEventArgs<T>(request));
        }
    }

    public static class MvxInteractionExtensions
    {
        /// <summary>
        /// Subscribes without keeping the subscriber alive; disposing the token unsubscribes.
        /// </summary>
        public static IDisposable WeakSubscribe<T>(this IMvxInteraction<T> interaction, EventHandler<MvxValueEventArgs<T>> handler)
        {
            return new MvxWeakInteractionSubscription<T>(interaction, handler);
        }
    }

    public sealed class MvxWeakInteractionSubscription<T> : IDisposable
    {
        private readonly IMvxInteraction<T> _interaction;
        private readonly WeakReference _target;
        private readonly System.Reflection.MethodInfo _method;

        public MvxWeakInteractionSubscription(IMvxInteraction<T> interaction, EventHandler<MvxValueEventArgs<T>> handler)
        {
            _interaction = interaction;
            _target = handler.Target == null ? null : new WeakReference(handler.Target);
            _method = handler.Method;
            _interaction.Requested += OnRequested;
        }

        private void OnRequested(object sender, MvxValueEventArgs<T> args)
        {
            var target = _target?.Target;
            if (_target != null && target == null)
            {
                Dispose();
                return;
            }
            _method.Invoke(target, new[] { sender, args });
        }

        public void Dispose()
        {
            _interaction.Requested -= OnRequested;
        }
    }
}

namespace Cirrious.MvvmCross.Views
{
    using Cirrious.MvvmCross.ViewModels;

    public interface IMvxViewDispatcher : IMvxMainThreadDispatcher
    {
        bool ShowViewModel(MvxViewModelRequest request);
        bool ChangePresentation(MvxPresentationHint hint);
    }

    public interface IMvxView
    {
        IMvxViewModel ViewModel { get; set; }
    }

    public interface IMvxViewsContainer
    {
        void Add(Type viewModelType, Type viewType);
        Type GetViewType(Type viewModelType);
    }
}

namespace Cirrious.MvvmCross.Platform
{
    using Cirrious.MvvmCross.ViewModels;

    /// <summary>
    /// Turns an object's simple public properties into strings and back: how navigation parameters travel.
    /// </summary>
    public static class MvxSimplePropertyDictionaryExtensionMethods
    {
        public static IDictionary<string, string> ToSimplePropertyDictionary(this object input)
        {
            if (input == null) return new Dictionary<string, string>();
            var strings = input as IDictionary<string, string>;
            if (strings != null) return new Dictionary<string, string>(strings);
            var objects = input as IDictionary<string, object>;
            if (objects != null) return objects.ToDictionary(p => p.Key, p => MvxSimpleValueConverter.ToText(p.Value));
            return input.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && MvxSimpleValueConverter.IsSimple(p.PropertyType))
                .ToDictionary(p => p.Name, p => MvxSimpleValueConverter.ToText(p.GetValue(input)));
        }

        public static IMvxBundle ToBundle(this object input) { return new MvxBundle(input.ToSimplePropertyDictionary()); }
    }

    public static class MvxSimpleValueConverter
    {
        public static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                   || type == typeof(DateTime) || type == typeof(Guid) || type == typeof(TimeSpan);
        }

        public static string ToText(object value)
        {
            if (value == null) return null;
            if (value is DateTime) return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static object FromString(string text, Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type);
            if (text == null) return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;
            type = underlying ?? type;
            if (type == typeof(string)) return text;
            if (type.IsEnum) return Enum.Parse(type, text, true);
            if (type == typeof(Guid)) return Guid.Parse(text);
            if (type == typeof(TimeSpan)) return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }

}
