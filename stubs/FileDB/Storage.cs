// Stand-in for the FileDB catalog store's storage contracts (FileDB.Storage), written from the
// project's FileStorageStreamProvider and FileStorageStream, which implement them.
namespace FileDB.Storage
{
    /// <summary>
    /// Hands out one stream per file name; the session disposes it when it implements IDisposable.
    /// </summary>
    public interface IStorageStreamProvider
    {
        IStorageStream GetStream(string streamName);
    }

    /// <summary>
    /// Random-access bytes. Reading past the end gives zeros.
    /// </summary>
    public interface IStorageStream
    {
        byte[] Read(long address, int length);

        void Write(long address, byte[] bytes);
    }
}
