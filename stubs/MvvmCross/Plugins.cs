// Stand-in for MvvmCross 3's plugins: File (IMvxFileStore on the local disk), Json (IMvxJsonConverter on
// Newtonsoft), and the Email (with its loader), WebBrowser, PictureChooser and DownloadCache interfaces
// that the platform part implements.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cirrious.CrossCore.Platform;
using Newtonsoft.Json;

namespace MvvmCross.Plugins.File
{
    public interface IMvxFileStore
    {
        bool TryReadTextFile(string path, out string contents);
        Stream OpenRead(string path);
        bool TryReadBinaryFile(string path, out byte[] contents);
        void WriteFile(string path, string contents);
        void WriteFile(string path, IEnumerable<byte> contents);
        bool Exists(string path);
        bool FolderExists(string folderPath);
        string PathCombine(string items0, string items1);
        string NativePath(string path);
        void EnsureFolderExists(string folderPath);
        IEnumerable<string> GetFilesIn(string folderPath);
        void DeleteFile(string path);
        void DeleteFolder(string folderPath, bool recursive);
    }

    /// <summary>
    /// Files under one root folder on the local disk; paths are relative to it.
    /// </summary>
    public class MvxFileStore : IMvxFileStore
    {
        private readonly string _root;

        /// <summary>
        /// This stub keeps files under whatever root folder the caller passes and creates that
        /// folder at once, whereas the MvvmCross platform file stores take their folder from the
        /// platform's own app storage rather than from an argument.
        /// </summary>
        public MvxFileStore(string root)
        {
            _root = root;
            Directory.CreateDirectory(root);
        }

        public string NativePath(string path)
        {
            return Path.IsPathRooted(path) ? path : Path.Combine(_root, path);
        }

        public bool TryReadTextFile(string path, out string contents)
        {
            var full = NativePath(path);
            contents = System.IO.File.Exists(full) ? System.IO.File.ReadAllText(full) : null;
            return contents != null;
        }

        public Stream OpenRead(string path)
        {
            return System.IO.File.OpenRead(NativePath(path));
        }

        public bool TryReadBinaryFile(string path, out byte[] contents)
        {
            var full = NativePath(path);
            contents = System.IO.File.Exists(full) ? System.IO.File.ReadAllBytes(full) : null;
            return contents != null;
        }

        public void WriteFile(string path, string contents)
        {
            var full = NativePath(path);
            Directory.CreateDirectory(Path.GetDirectoryName(full));
            System.IO.File.WriteAllText(full, contents);
        }

        public void WriteFile(string path, IEnumerable<byte> contents)
        {
            var full = NativePath(path);
            Directory.CreateDirectory(Path.GetDirectoryName(full));
            System.IO.File.WriteAllBytes(full, contents.ToArray());
        }

        public bool Exists(string path) { return System.IO.File.Exists(NativePath(path)); }

        public bool FolderExists(string folderPath) { return Directory.Exists(NativePath(folderPath)); }

        public string PathCombine(string items0, string items1) { return Path.Combine(items0, items1); }

        public void EnsureFolderExists(string folderPath) { Directory.CreateDirectory(NativePath(folderPath)); }

        public IEnumerable<string> GetFilesIn(string folderPath)
        {
            return Directory.GetFiles(NativePath(folderPath));
        }

        public void DeleteFile(string path)
        {
            var full = NativePath(path);
            if (System.IO.File.Exists(full)) System.IO.File.Delete(full);
        }

        public void DeleteFolder(string folderPath, bool recursive)
        {
            var full = NativePath(folderPath);
            if (Directory.Exists(full)) Directory.Delete(full, recursive);
        }
    }
}

namespace MvvmCross.Plugins.Json
{
    public class MvxJsonConverter : IMvxJsonConverter
    {
        public T DeserializeObject<T>(string inputText) { return JsonConvert.DeserializeObject<T>(inputText); }

        public object DeserializeObject(Type type, string inputText) { return JsonConvert.DeserializeObject(inputText, type); }

        public string SerializeObject(object toSerialise) { return JsonConvert.SerializeObject(toSerialise); }
    }
}

namespace MvvmCross.Plugins.Email
{
    public interface IMvxComposeEmailTask
    {
        void ComposeEmail(string to, string cc = null, string subject = null, string body = null, bool isHtml = false, string dialogTitle = null);
    }
}

namespace MvvmCross.Plugins.WebBrowser
{
    public interface IMvxWebBrowserTask
    {
        void ShowWebPage(string url);
    }
}

namespace MvvmCross.Plugins.PictureChooser
{
    public interface IMvxCombinedPictureChooserTask
    {
        void ChooseOrTakePicture(int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled);
    }
}
