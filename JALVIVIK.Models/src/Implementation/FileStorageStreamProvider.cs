using FileDB.Storage;
using System;
using System.Collections.Generic;
using System.IO;

namespace JALVIVIK.Models.Implementation
{
	/// <summary>
	/// Stream for write the binary file, is a IStorageStreamProvider interface
	/// </summary>
    public class FileStorageStreamProvider : IStorageStreamProvider, IDisposable
    {
		#region Propiedades
		/// <summary>
		/// Streams are cached by name, so every request for the same file gets back the same open
		/// stream.
		/// </summary>
		private String _rootPath;
		private Dictionary<string,IStorageStream> _streams;
		#endregion

		#region constructor
		/// <summary>
		/// Constructor of the class FileStorageStreamProvider
		/// </summary>
		/// <param name="rootPath">Binary files</param>
		public FileStorageStreamProvider(string rootPath)
		{
			_rootPath = rootPath;
			_streams = new Dictionary<string, IStorageStream>();
		}
		#endregion

		#region methods
		//Obtiene un Stream de escritura
		public IStorageStream GetStream(string streamName)
		{
			if (!_streams.ContainsKey(streamName))
			{
				// The cast in Dispose depends on this being the only place that adds entries,
				// always as FileStorageStream.
				_streams.Add(streamName, new FileStorageStream(Path.Combine(_rootPath, streamName)));
			}

			// The dictionary is not locked, so calls from more than one thread are not guarded
			// here.
			return _streams[streamName];
		}
		#endregion

		#region Dispose/Destructor
		/// <summary>
		/// Dispose the streams
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		private void Dispose(bool isDisposing)
		{
			if (isDisposing)
			{
				// Disposing closes every file the provider has opened; the cache is not cleared,
				// so using a stream afterwards fails.
				foreach (var stream in _streams.Values)
				{
					((FileStorageStream)stream).Dispose();
				}
			}

			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~FileStorageStreamProvider()
		{
			Dispose(false);
		}
		#endregion
	}
}
