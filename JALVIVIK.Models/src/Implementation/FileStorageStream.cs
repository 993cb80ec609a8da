/*
 * Gives the FileDB storage layer random-access reads and writes on one file, opened or created for
 * reading and writing when FileStorageStreamProvider asks for it.
 */
using FileDB.Storage;
using System;
using System.IO;

namespace JALVIVIK.Models.Implementation
{
	/// <summary>
	/// File storage stream
	/// </summary>
    public class FileStorageStream : IStorageStream, IDisposable
    {

		#region Propiedades
		private FileStream _stream;
		#endregion
		#region constructor
		internal FileStorageStream(string file)
		{
			_stream = new FileStream(file, FileMode.OpenOrCreate, FileAccess.ReadWrite);
		}
		#endregion
		#region Methods
		public byte[] Read(long address, int length)
		{
			// The buffer always has length bytes; any that the read does not fill stay zero.
			byte[] data = new byte[length];
			_stream.Seek(address, SeekOrigin.Begin);
			_stream.Read(data, 0, length);
			return data;
		}

		public void Write(long address, byte[] bytes)
		{
			_stream.Seek(address, SeekOrigin.Begin);
			_stream.Write(bytes, 0, bytes.Length);
			// Flush(true) pushes the bytes through to disk after every write.
			_stream.Flush(true);
		}

		#region Dispose / destructor
		/// <summary>
		/// Dispose the stream
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		private void Dispose(bool isDisposing)
		{
			// Only an explicit Dispose closes the FileStream; the finalizer path skips it.
			if (isDisposing)
			{
				_stream.Close();
				_stream.Dispose();
			}
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~FileStorageStream()
		{
			Dispose(false);
		}
		#endregion
		#endregion
	}
}
