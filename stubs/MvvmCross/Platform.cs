// Stand-in for the parts of MvvmCross 3's portable assemblies that its platform part builds on: how a view model
// request travels as text (IMvxNavigationSerializer, the string-dictionary parser), which view shows which view
// model (MvxViewFor, the views container, view/view-model name mapping), the plugin plumbing (plugin loaders,
// the plugin manager that finds a plugin's platform part, bootstrap actions) and the plugins' portable
// interfaces (picture chooser, download cache). Written from how the app and its Android part call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Exceptions;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Parse.StringDictionary;
using Cirrious.MvvmCross.ViewModels;
using Newtonsoft.Json;

namespace Cirrious.MvvmCross.Parse.StringDictionary
{
    /// <summary>A string dictionary written as text (a JSON object of strings) and read back.</summary>
    public class MvxStringDictionaryParser
    {
        public IDictionary<string, string> Parse(string textToParse)
        {
            return string.IsNullOrWhiteSpace(textToParse)
                ? new Dictionary<string, string>()
                : JsonConvert.DeserializeObject<Dictionary<string, string>>(textToParse);
        }
    }

    public class MvxStringDictionaryWriter
    {
        public string Write(IDictionary<string, string> dictionary)
        {
            return JsonConvert.SerializeObject(dictionary ?? new Dictionary<string, string>());
        }
    }
}

namespace Cirrious.MvvmCross.ViewModels
{
    public interface IMvxNavigationSerializer
    {
        IMvxTextSerializer Serializer { get; }
    }

    /// <summary>
    /// Requests travel as a JSON object of strings: "Type" (the view model type), "By", and "Params" /
    /// "Pres" (the parameter and presentation values, each a string dictionary as text). Anything else is
    /// plain JSON.
    /// </summary>
    public class MvxNavigationSerializer : IMvxNavigationSerializer, IMvxTextSerializer
    {
        public IMvxTextSerializer Serializer { get { return this; } }

        public T DeserializeObject<T>(string inputText) { return (T)DeserializeObject(typeof(T), inputText); }

        public object DeserializeObject(Type type, string inputText)
        {
            if (!typeof(MvxViewModelRequest).IsAssignableFrom(type)) return JsonConvert.DeserializeObject(inputText, type);
            var data = JsonConvert.DeserializeObject<Dictionary<string, string>>(inputText);
            var parser = new MvxStringDictionaryParser();
            string text;
            var by = data.TryGetValue("By", out text) && text != null ? (MvxRequestedByType)Enum.Parse(typeof(MvxRequestedByType), text) : MvxRequestedByType.Unknown;
            return new MvxViewModelRequest(
                Type.GetType(data["Type"], true),
                new MvxBundle(parser.Parse(data.TryGetValue("Params", out text) ? text : null)),
                new MvxBundle(parser.Parse(data.TryGetValue("Pres", out text) ? text : null)),
                new MvxRequestedBy(by, data.TryGetValue("Info", out text) ? text : null));
        }

        public string SerializeObject(object toSerialise)
        {
            var request = toSerialise as MvxViewModelRequest;
            if (request == null) return JsonConvert.SerializeObject(toSerialise);
            var writer = new MvxStringDictionaryWriter();
            return JsonConvert.SerializeObject(new Dictionary<string, string>
            {
                ["Type"] = request.ViewModelType.AssemblyQualifiedName,
                ["By"] = (request.RequestedBy ?? MvxRequestedBy.Unknown).Type.ToString(),
                ["Info"] = request.RequestedBy?.AdditionalInfo,
                ["Params"] = writer.Write(request.ParameterValues),
                ["Pres"] = writer.Write(request.PresentationValues)
            });
        }
    }

    /// <summary>Marks the view that shows a view model (an activity or a fragment).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MvxViewForAttribute : Attribute
    {
        public MvxViewForAttribute(Type viewModel) { ViewModel = viewModel; }

        public Type ViewModel { get; set; }
    }

    public interface IMvxViewModelTypeFinder
    {
        Type FindTypeOrNull(Type candidateType);
    }

    /// <summary>
    /// The view model of a view type: its [MvxViewFor], else the type argument of a generic view base that
    /// is a view model, else the view model named after the view (LoginView -> LoginViewModel).
    /// </summary>
    public class MvxViewModelViewTypeFinder : IMvxViewModelTypeFinder
    {
        private readonly Dictionary<string, Type> _viewModelsByName;
        private readonly IMvxNameMapping _nameMapping;

        public MvxViewModelViewTypeFinder(IEnumerable<Assembly> viewModelAssemblies, IMvxNameMapping nameMapping)
        {
            _nameMapping = nameMapping;
            _viewModelsByName = new Dictionary<string, Type>();
            foreach (var type in viewModelAssemblies.SelectMany(a => a.GetTypes()).Where(t => !t.IsAbstract && typeof(IMvxViewModel).IsAssignableFrom(t)))
                _viewModelsByName[type.Name] = type;
        }

        public Type FindTypeOrNull(Type candidateType)
        {
            var attribute = candidateType.GetCustomAttribute<MvxViewForAttribute>(true);
            if (attribute != null) return attribute.ViewModel;
            for (var type = candidateType; type != null; type = type.BaseType)
            {
                if (!type.IsGenericType) continue;
                var argument = type.GetGenericArguments().FirstOrDefault(a => !a.IsGenericParameter && typeof(IMvxViewModel).IsAssignableFrom(a));
                if (argument != null) return argument;
            }
            Type found;
            return _viewModelsByName.TryGetValue(_nameMapping.Map(candidateType.Name), out found) ? found : null;
        }
    }
}

namespace Cirrious.MvvmCross.Views
{
    using Cirrious.MvvmCross.ViewModels;

    /// <summary>View model type -> view type, filled at setup from the view assemblies.</summary>
    public class MvxViewsContainer : IMvxViewsContainer
    {
        private readonly Dictionary<Type, Type> _views = new Dictionary<Type, Type>();

        public void Add(Type viewModelType, Type viewType) { _views[viewModelType] = viewType; }

        public Type GetViewType(Type viewModelType)
        {
            Type viewType;
            if (viewModelType != null && _views.TryGetValue(viewModelType, out viewType)) return viewType;
            throw new KeyNotFoundException("Could not find view for " + viewModelType);
        }
    }

    public static class MvxViewExtensionMethods
    {
        /// <summary>The view model's saved state (its SaveState methods), empty when there is no view model.</summary>
        public static IMvxBundle CreateSaveStateBundle(this IMvxView view)
        {
            var bundle = new MvxBundle();
            view.ViewModel?.SaveState(bundle);
            return bundle;
        }
    }
}

namespace Cirrious.CrossCore.Platform
{
    public interface IMvxNameMapping
    {
        string Map(string inputName);
    }

    /// <summary>Maps a view name to its view model name: a known postfix (View, Activity...) becomes "ViewModel".</summary>
    public class MvxPostfixAwareViewToViewModelNameMapping : IMvxNameMapping
    {
        private readonly string[] _postfixes;

        public MvxPostfixAwareViewToViewModelNameMapping(params string[] postfixes) { _postfixes = postfixes; }

        public string Map(string inputName)
        {
            var tick = inputName.IndexOf('`');
            if (tick >= 0) inputName = inputName.Substring(0, tick);
            var postfix = _postfixes.FirstOrDefault(p => inputName.EndsWith(p) && inputName.Length > p.Length);
            return (postfix == null ? inputName : inputName.Substring(0, inputName.Length - postfix.Length)) + "ViewModel";
        }
    }
}

namespace Cirrious.CrossCore.Plugins
{
    public interface IMvxPlugin
    {
        void Load();
    }

    public interface IMvxPluginLoader
    {
        void EnsureLoaded();
    }

    public interface IMvxPluginManager
    {
        void EnsurePlatformAdaptionLoaded<T>() where T : IMvxPluginLoader;
    }

    /// <summary>
    /// Loads a plugin's platform part once: the class named Plugin in the namespace of the plugin's loader
    /// plus ".{platform}" (MvvmCross.Plugins.File.Droid.Plugin for MvvmCross.Plugins.File.PluginLoader).
    /// </summary>
    public class MvxPluginManager : IMvxPluginManager
    {
        private readonly string _platform;
        private readonly HashSet<Type> _loaded = new HashSet<Type>();

        public MvxPluginManager(string platform) { _platform = platform; }

        public void EnsurePlatformAdaptionLoaded<T>() where T : IMvxPluginLoader
        {
            lock (_loaded) if (!_loaded.Add(typeof(T))) return;
            var name = typeof(T).Namespace + "." + _platform + ".Plugin";
            var type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).Select(a => a.GetType(name, false)).FirstOrDefault(t => t != null);
            if (type == null) throw new MvxException("Could not find plugin {0}", name);
            ((IMvxPlugin)Activator.CreateInstance(type)).Load();
        }
    }

    public interface IMvxBootstrapAction
    {
        void Run();
    }

    /// <summary>Run by the platform setup for each bootstrap class found in the app: loads the plugin.</summary>
    public class MvxPluginBootstrapAction<TLoader> : IMvxBootstrapAction where TLoader : IMvxPluginLoader
    {
        public virtual void Run()
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Static;
            var instance = (IMvxPluginLoader)(typeof(TLoader).GetField("Instance", flags)?.GetValue(null) ?? typeof(TLoader).GetProperty("Instance", flags)?.GetValue(null));
            instance.EnsureLoaded();
        }
    }
}

namespace MvvmCross.Plugins.Messenger
{
    public class PluginLoader : Cirrious.CrossCore.Plugins.IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
            if (!Mvx.CanResolve<IMvxMessenger>()) Mvx.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
        }
    }
}

namespace MvvmCross.Plugins.Json
{
    public class PluginLoader : Cirrious.CrossCore.Plugins.IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
            if (Mvx.CanResolve<IMvxJsonConverter>()) return;
            var converter = new MvxJsonConverter();
            Mvx.RegisterSingleton<IMvxJsonConverter>(converter);
            Mvx.RegisterSingleton<IMvxTextSerializer>(converter);
        }
    }
}

namespace MvvmCross.Plugins.File
{
    public class PluginLoader : Cirrious.CrossCore.Plugins.IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded() { Mvx.Resolve<Cirrious.CrossCore.Plugins.IMvxPluginManager>().EnsurePlatformAdaptionLoaded<PluginLoader>(); }
    }
}

namespace MvvmCross.Plugins.Email
{
    public class PluginLoader : Cirrious.CrossCore.Plugins.IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded() { Mvx.Resolve<Cirrious.CrossCore.Plugins.IMvxPluginManager>().EnsurePlatformAdaptionLoaded<PluginLoader>(); }
    }
}

namespace MvvmCross.Plugins.WebBrowser
{
    public class PluginLoader : Cirrious.CrossCore.Plugins.IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded() { Mvx.Resolve<Cirrious.CrossCore.Plugins.IMvxPluginManager>().EnsurePlatformAdaptionLoaded<PluginLoader>(); }
    }
}

namespace MvvmCross.Plugins.PictureChooser
{
    public interface IMvxPictureChooserTask
    {
        void ChoosePictureFromLibrary(int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled);
        void TakePicture(int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled);
    }

    public class PluginLoader : Cirrious.CrossCore.Plugins.IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded() { Mvx.Resolve<Cirrious.CrossCore.Plugins.IMvxPluginManager>().EnsurePlatformAdaptionLoaded<PluginLoader>(); }
    }
}

namespace MvvmCross.Plugins.DownloadCache
{
    using MvvmCross.Plugins.File;

    public class PluginLoader : Cirrious.CrossCore.Plugins.IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded() { Mvx.Resolve<Cirrious.CrossCore.Plugins.IMvxPluginManager>().EnsurePlatformAdaptionLoaded<PluginLoader>(); }
    }

    public class MvxImage<T>
    {
        public MvxImage(T rawImage) { RawImage = rawImage; }

        public T RawImage { get; private set; }
    }

    public interface IMvxImageCache<T>
    {
        Task<T> RequestImage(string url);
    }

    public interface IMvxLocalFileImageLoader<T>
    {
        Task<MvxImage<T>> Load(string localPath, bool shouldCache, int maxWidth, int maxHeight);
    }

    /// <summary>Turns image sources into images on screen; the app supplies its own.</summary>
    public interface IMvxImageHelper<T>
    {
    }

    public interface IMvxFileDownloadCache
    {
        Task<string> RequestLocalFilePath(string httpSource);
    }

    public class MvxDownloadCacheConfiguration
    {
        public static readonly MvxDownloadCacheConfiguration Default = new MvxDownloadCacheConfiguration();

        public string CacheName { get; set; } = "Pictures";
        public string CacheFolderPath { get; set; } = "cache/pictures";
        public int MaxFiles { get; set; } = 500;
        public TimeSpan MaxFileAge { get; set; } = TimeSpan.FromDays(7);
        public int MaxInMemoryFiles { get; set; } = 30;
        public int MaxInMemoryBytes { get; set; } = 4 * 1024 * 1024;
        public bool DisposeOnRemoveFromCache { get; set; }
    }

    /// <summary>
    /// Downloads each http(s) source once into a folder of the file store and answers with the local file;
    /// files older than maxFileAge are fetched again, and past maxFiles the oldest are deleted.
    /// </summary>
    public class MvxFileDownloadCache : IMvxFileDownloadCache
    {
        private static readonly HttpClient Http = new HttpClient();
        private readonly string _cacheName;
        private readonly string _folder;
        private readonly int _maxFiles;
        private readonly TimeSpan _maxFileAge;

        public MvxFileDownloadCache(string cacheName, string cacheFolderPath, int maxFiles, TimeSpan maxFileAge)
        {
            _cacheName = cacheName;
            _folder = cacheFolderPath;
            _maxFiles = maxFiles;
            _maxFileAge = maxFileAge;
        }

        public async Task<string> RequestLocalFilePath(string httpSource)
        {
            var store = Mvx.Resolve<IMvxFileStore>();
            store.EnsureFolderExists(_folder);
            var name = _cacheName + "_" + BitConverter.ToString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(httpSource))).Replace("-", "");
            var path = store.NativePath(store.PathCombine(_folder, name));
            if (System.IO.File.Exists(path) && DateTime.UtcNow - System.IO.File.GetLastWriteTimeUtc(path) < _maxFileAge) return path;
            var bytes = await Http.GetByteArrayAsync(httpSource).ConfigureAwait(false);
            System.IO.File.WriteAllBytes(path, bytes);
            foreach (var old in store.GetFilesIn(_folder).OrderByDescending(System.IO.File.GetLastWriteTimeUtc).Skip(_maxFiles).ToList())
                System.IO.File.Delete(old);
            return path;
        }
    }
}
