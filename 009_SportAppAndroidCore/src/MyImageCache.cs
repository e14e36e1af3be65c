using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using MvvmCross.Plugins.DownloadCache;

namespace Sport.AppAndroid.Core
{
    /// <summary>
    /// Images by URL: each is downloaded once through the file cache and loaded by the local file
    /// image loader. The most recently used ones stay in memory within the file count and byte
    /// limits (bytes counted as the downloaded file's size); the least recently used go first.
    /// </summary>
    public class MyImageCache<T> : IMvxImageCache<T> where T : class
    {
        private readonly IMvxFileDownloadCache _fileDownloadCache;
        private readonly int _maxInMemoryFiles;
        private readonly int _maxInMemoryBytes;
        private readonly bool _disposeOnRemoveFromCache;
        private readonly LinkedList<Entry> _entries = new LinkedList<Entry>();
        private long _bytes;

        private class Entry
        {
            public string Url;
            public T Image;
            public long Bytes;
        }

        public MyImageCache(IMvxFileDownloadCache fileDownloadCache, int maxInMemoryFiles, int maxInMemoryBytes, bool disposeOnRemoveFromCache)
        {
            _fileDownloadCache = fileDownloadCache;
            _maxInMemoryFiles = maxInMemoryFiles;
            _maxInMemoryBytes = maxInMemoryBytes;
            _disposeOnRemoveFromCache = disposeOnRemoveFromCache;
        }

        public async Task<T> RequestImage(string url)
        {
            lock (_entries)
            {
                for (var node = _entries.First; node != null; node = node.Next)
                {
                    if (node.Value.Url != url) continue;
                    _entries.Remove(node);
                    _entries.AddFirst(node);
                    return node.Value.Image;
                }
            }

            var localPath = await _fileDownloadCache.RequestLocalFilePath(url);
            var image = await Mvx.Resolve<IMvxLocalFileImageLoader<T>>().Load(localPath, false, 0, 0);
            if (image == null || image.RawImage == null)
                return null;

            lock (_entries)
            {
                var entry = new Entry { Url = url, Image = image.RawImage, Bytes = new FileInfo(localPath).Length };
                _entries.AddFirst(entry);
                _bytes += entry.Bytes;
                // The image just added stays even when it alone is over the limits.
                while (_entries.Count > 1 && (_entries.Count > _maxInMemoryFiles || _bytes > _maxInMemoryBytes))
                {
                    var oldest = _entries.Last.Value;
                    _entries.RemoveLast();
                    _bytes -= oldest.Bytes;
                    if (_disposeOnRemoveFromCache)
                        (oldest.Image as IDisposable)?.Dispose();
                }
            }
            return image.RawImage;
        }
    }
}
