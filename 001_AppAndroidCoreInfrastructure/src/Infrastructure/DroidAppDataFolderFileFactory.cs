/*
 * Hands out files under the app's private files folder, each with its own time to live. The
 * factory remembers every file it created so that CleanAllFiles can delete them together. Reads,
 * writes and deletes run on the thread pool.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Apps.Core.Infrastructure;

namespace AppAndroid.Core.Infrastructure
{
    /// <summary>
    /// Files in the app's files folder. A file older than its time to live reads as absent.
    /// </summary>
    public class DroidAppDataFolderFileFactory : IAppDataFolderFileFactory
    {
        private readonly List<DroidAppDataFolderFile> _files = new List<DroidAppDataFolderFile>();

        public IAppDataFolderFile Create(string fileName, TimeSpan timeToLive)
        {
            var file = new DroidAppDataFolderFile(Path.Combine(Application.Context.FilesDir.AbsolutePath, fileName), timeToLive);
            // The list is locked because Create and CleanAllFiles can run on different threads.
            // The same name created twice is listed twice.
            lock (_files) _files.Add(file);
            return file;
        }

        public void CleanAllFiles()
        {
            // Only files created through this factory instance are removed. The list is kept, so
            // later writes to the same paths still work.
            lock (_files)
                foreach (var file in _files)
                    File.Delete(file.FilePath);
        }

        private class DroidAppDataFolderFile : IAppDataFolderFile
        {
            private readonly TimeSpan _timeToLive;

            public DroidAppDataFolderFile(string filePath, TimeSpan timeToLive)
            {
                FilePath = filePath;
                _timeToLive = timeToLive;
            }

            public string FilePath { get; }

            public Task WriteAsync(string content)
            {
                return Task.Run(() => File.WriteAllText(FilePath, content));
            }

            public Task<string> ReadAsync()
            {
                // Age is measured from the last write time. A file written ten minutes ago with a
                // five-minute time to live reads as null but stays on disk.
                return Task.Run(() => File.Exists(FilePath) && DateTime.UtcNow - File.GetLastWriteTimeUtc(FilePath) <= _timeToLive
                    ? File.ReadAllText(FilePath)
                    : null);
            }

            public Task DeleteAsync()
            {
                return Task.Run(() => File.Delete(FilePath));
            }
        }
    }
}
