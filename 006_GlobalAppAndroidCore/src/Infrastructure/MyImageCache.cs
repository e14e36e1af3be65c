/*
 * RequestImage looks in the in-memory list under a lock. On a miss it goes to the file download
 * cache and the resolved local-file image loader, then passes a loaded image to Keep, which trims
 * the list. The linked list is ordered with the most recently used entry first and the eviction
 * candidate last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Cirrious.CrossCore;
using MvvmCross.Plugins.DownloadCache;

namespace Global.AppAndroid.Core.Infrastructure
{
    /// <summary>
    /// Images of web addresses: each is downloaded once into the file cache, loaded from there and
    /// kept in memory; past maxInMemoryFiles images or maxInMemoryBytes the least recently asked
    /// ones are dropped (and disposed when disposeOnRemove is set).
    /// </summary>
    public class MyImageCache<T> : IMvxImageCache<T> where T : class
    {
        private readonly MvxFileDownloadCache _fileDownloadCache;
        private readonly int _maxInMemoryFiles;
        private readonly int _maxInMemoryBytes;
        private readonly bool _disposeOnRemove;
        private readonly LinkedList<KeyValuePair<string, T>> _inMemory = new LinkedList<KeyValuePair<string, T>>();

        public MyImageCache(MvxFileDownloadCache fileDownloadCache, int maxInMemoryFiles, int maxInMemoryBytes, bool disposeOnRemove)
        {
            _fileDownloadCache = fileDownloadCache;
            _maxInMemoryFiles = maxInMemoryFiles;
            _maxInMemoryBytes = maxInMemoryBytes;
            _disposeOnRemove = disposeOnRemove;
        }

        public async Task<T> RequestImage(string url)
        {
            lock (_inMemory)
            {
                // This is a linear search by URL. A miss yields the default pair with a null
                // Value, so an entry stored with a null image would also count as a miss.
                var cached = _inMemory.FirstOrDefault(x => x.Key == url);
                if (cached.Value != null)
                {
                    // Moving the hit to the front makes it the last to be evicted.
                    _inMemory.Remove(cached);
                    _inMemory.AddFirst(cached);
                    return cached.Value;
                }
            }

            var localPath = await _fileDownloadCache.RequestLocalFilePath(url);
            var image = (await Mvx.Resolve<IMvxLocalFileImageLoader<T>>().Load(localPath, false, 0, 0)).RawImage;
            // A failed load (null) is not kept and returns null, so the next request tries the
            // download again.
            if (image != null)
                Keep(url, image);
            return image;
        }

        private void Keep(string url, T image)
        {
            lock (_inMemory)
            {
                _inMemory.AddFirst(new KeyValuePair<string, T>(url, image));
                // Count > 1 always keeps the newest image, even if it alone exceeds the byte
                // limit. The sum is recomputed on each pass. Example: with a limit of 3 files and
                // 4 entries, one entry is removed from the end.
                while (_inMemory.Count > 1 && (_inMemory.Count > _maxInMemoryFiles || _inMemory.Sum(x => SizeOf(x.Value)) > _maxInMemoryBytes))
                {
                    var removed = _inMemory.Last.Value.Value;
                    _inMemory.RemoveLast();
                    if (_disposeOnRemove)
                        (removed as IDisposable)?.Dispose();
                }
            }
        }

        private static int SizeOf(T image)
        {
            // Images that are not Bitmaps count as zero bytes, so only the file count limits them.
            return (image as Bitmap)?.ByteCount ?? 0;
        }
    }
}
