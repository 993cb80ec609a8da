using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using LiteDB;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Interfaces;

namespace JALVIVIK.Models.Implementation
{
    public   class StorageRepository : IStorageRepository
    {
        public StorageRepository()
        {


        }
        /// <summary>
        /// Upload a new file to database
        /// </summary>
        public void UploadFileImage(string id, string fileName)
        {
            // Uploads the file at the given path under this id.
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                session.Database.FileStorage.Upload(id,fileName);
            }
        }

        public void UploadMemoryImage(string id, string fileName, MemoryStream ms)
        {
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                // Stores the stream contents under the id; the stream is read from its current
                // position.
                session.Database.FileStorage.Upload(id, fileName, ms, null);
            }
        }

        /// <summary>
        /// Returns a new in-memory stream holding the image, rewound to its start. An id the book
        /// does not hold (or holds empty) gives a blank white PNG placeholder.
        /// </summary>
        public MemoryStream DownloadImage(string id)
        {
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
                MemoryStream ms = new MemoryStream();
                // Ids match in any case; the chunks are read under the spelling that was stored.
                var file = session.Database.FileStorage.FindById(id);
                if (file != null)
                    session.Database.FileStorage.Download(file.Id, ms);
                if (ms.Length == 0)
                    using (var blank = new Bitmap(1, 1))
                    {
                        blank.SetPixel(0, 0, Color.White);
                        blank.Save(ms, ImageFormat.Png);
                    }
                ms.Position = 0;
                return ms;
            }
        }

        /// <summary>
        /// Reports whether an image is stored under this id.
        /// </summary>
        public bool ExistImage(string id)
        {
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
               return session.Database.FileStorage.Exists(id);
                    
            }
        }

        public bool DeleteImage(string id)
        {
            using (var session = SessionProvider.SessionFactory.OpenSession())
            {
               // Returns false when no image with this id exists.
               return session.Database.FileStorage.Delete(id);
            }
        }
    }
}
