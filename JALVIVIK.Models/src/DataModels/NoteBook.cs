using System;

namespace JALVIVIK.Models.DataModels
{
    /// <summary>
    /// Grade sheet stored in LiteDB, keyed by Id, with schema, data and version kept as strings.
    /// </summary>
    public class NoteBook
    {
        string id;
        string schema;
        string data;
        string version;

        public NoteBook() { }
        [LiteDB.BsonId]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Schema
        {
            get { return schema; }
            set { schema = value; }
        }

        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        public string Version
        {
            get { return version; }
            set { version = value; }
        }
    }
}
