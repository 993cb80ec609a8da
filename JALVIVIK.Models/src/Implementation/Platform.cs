/*
 * Supplies FileDB with a FileStorageStreamProvider rooted at the given path, building a new
 * provider on every call.
 */
using FileDB.Platform;
using FileDB.Storage;

namespace JALVIVIK.Models.Implementation
{
    public class Platform : IPlatform
    {
        public IStorageStreamProvider CreateStorageStreamProvider(string rootPath)
        {
            return new FileStorageStreamProvider(rootPath);
        }
    }
}
