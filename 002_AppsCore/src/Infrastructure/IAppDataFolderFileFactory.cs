/*
 * Creates files with a time to live and can clean all files.
 */
using System;

namespace Apps.Core.Infrastructure
{
    public interface IAppDataFolderFileFactory
    {
        IAppDataFolderFile Create(string fileName, TimeSpan timeToLive);

        void CleanAllFiles();
    }
}
