using System;

namespace JALVIVIK.Models.DataModels
{
    /// <summary>
    /// Grade table stored in LiteDB, keyed by Id and grouped by level and type, with its
    /// contents kept as string data.
    /// </summary>
    public class NoteTable
    {
        private string id;
        private int level;
        private string type;
        private string data;
        public NoteTable() { }
        [LiteDB.BsonId]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        public string Data
        {
            get { return data; }
            set { data = value; }
        }
    }
}
