// Stand-in for the FileDB catalog store's collections. A collection file holds, from address 0,
// UTF-8 JSON text: an object with one array of records per collection name, e.g.
// {"Levels":[{...},{...}]}. The text ends at the first zero byte or at the end of the stream, so
// an empty or all-zero stream is an empty file and a missing collection is an empty collection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using FileDB.Storage;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FileDB.Collections
{
    public class CollectionFile
    {
        private const int ChunkSize = 4096;
        private readonly IStorageStream _stream;

        internal CollectionFile(IStorageStream stream)
        {
            _stream = stream;
        }

        public Collection<T, TID> Collection<T, TID>(string collectionName, Func<T, TID> idFunc)
        {
            return new Collection<T, TID>(this, collectionName, idFunc);
        }

        /// <summary>
        /// Reads the stored text and parses it.
        /// </summary>
        internal JObject Load()
        {
            var bytes = new MemoryStream();
            for (long address = 0; ; address += ChunkSize)
            {
                byte[] chunk = _stream.Read(address, ChunkSize);
                int end = Array.IndexOf(chunk, (byte)0);
                bytes.Write(chunk, 0, end < 0 ? chunk.Length : end);
                if (end >= 0)
                {
                    break;
                }
            }
            string text = Encoding.UTF8.GetString(bytes.ToArray()).Trim();
            if (text.Length == 0)
            {
                return new JObject();
            }
            // Dates stay text until a record is read, so a text field is never turned into a date.
            using (var reader = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None })
            {
                return JObject.Load(reader);
            }
        }
    }

    public class Collection<T, TID>
    {
        private readonly CollectionFile _file;
        private readonly string _name;
        private readonly Func<T, TID> _idFunc;

        internal Collection(CollectionFile file, string name, Func<T, TID> idFunc)
        {
            _file = file;
            _name = name;
            _idFunc = idFunc;
        }

        /// <summary>
        /// Every record of the collection, in id order.
        /// </summary>
        public IEnumerable<T> All
        {
            get
            {
                return Records(_file.Load()).OrderBy(_idFunc).ToList();
            }
        }

        private List<T> Records(JObject content)
        {
            return content[_name] is JArray array ? array.ToObject<List<T>>() : new List<T>();
        }
    }
}
