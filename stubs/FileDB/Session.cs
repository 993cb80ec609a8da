// Stand-in for the FileDB catalog store's Session: the root of a store, a folder of collection
// files reached through the storage streams the platform provides.
using System;
using System.Collections.Generic;
using FileDB.Collections;
using FileDB.Platform;
using FileDB.Storage;

namespace FileDB
{
    public class Session : IDisposable
    {
        private readonly IStorageStreamProvider _provider;
        private readonly Dictionary<string, CollectionFile> _files = new Dictionary<string, CollectionFile>();

        public Session(IPlatform platform, string rootPath)
        {
            _provider = platform.CreateStorageStreamProvider(rootPath);
        }

        /// <summary>
        /// The collection file of the given name inside the root path.
        /// </summary>
        public CollectionFile this[string fileName]
        {
            get
            {
                if (!_files.TryGetValue(fileName, out CollectionFile file))
                {
                    file = new CollectionFile(_provider.GetStream(fileName));
                    _files.Add(fileName, file);
                }
                return file;
            }
        }

        public void Dispose()
        {
            (_provider as IDisposable)?.Dispose();
        }
    }
}
