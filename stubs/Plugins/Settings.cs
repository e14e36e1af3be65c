// Stand-in for Plugin.Settings (Xam.Plugins.Settings): key/value settings kept in a JSON file in the
// app's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        T GetValueOrDefault<T>(string key, T defaultValue = default(T));
        bool AddOrUpdateValue<T>(string key, T value);
        void Remove(string key);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        private static readonly object Lock = new object();
        private static FileSettings _current;

        /// <summary>
        /// The settings file; the host points it into the app's data folder before first use.
        /// </summary>
        public static string FilePath = Path.Combine(AppContext.BaseDirectory, "appdata", "settings.json");

        /// <summary>
        /// The settings of the file FilePath names (an app started on another data folder reads that one's).
        /// </summary>
        public static ISettings Current
        {
            get
            {
                lock (Lock)
                    return _current != null && _current.Location == FilePath ? _current : _current = new FileSettings(FilePath);
            }
        }
    }

    public class FileSettings : ISettings
    {
        private readonly string _path;
        private readonly Dictionary<string, string> _values;

        public string Location => _path;

        public FileSettings(string path)
        {
            _path = path;
            // The plugin keeps settings in the platform's preference store, but here they are JSON
            // strings in one file, read once, so later edits to the file are not seen by this
            // instance.
            _values = File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
        }

        public T GetValueOrDefault<T>(string key, T defaultValue = default(T))
        {
            lock (_values)
            {
                string json;
                return _values.TryGetValue(key, out json) ? JsonConvert.DeserializeObject<T>(json) : defaultValue;
            }
        }

        public bool AddOrUpdateValue<T>(string key, T value)
        {
            lock (_values)
            {
                var json = JsonConvert.SerializeObject(value);
                string old;
                if (_values.TryGetValue(key, out old) && old == json) return false;
                _values[key] = json;
                Save();
                return true;
            }
        }

        public void Remove(string key)
        {
            lock (_values)
            {
                if (_values.Remove(key)) Save();
            }
        }

        private void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllText(_path, JsonConvert.SerializeObject(_values));
        }
    }
}
