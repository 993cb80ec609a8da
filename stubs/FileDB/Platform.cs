// Stand-in for the FileDB catalog store's platform contract (FileDB.Platform), written from the
// project's Platform class, which implements it.
using FileDB.Storage;

namespace FileDB.Platform
{
    public interface IPlatform
    {
        IStorageStreamProvider CreateStorageStreamProvider(string rootPath);
    }
}
