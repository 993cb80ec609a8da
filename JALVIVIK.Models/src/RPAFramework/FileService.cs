/*
 * Checks whether a file is finished and readable by opening it with no sharing, retrying once a
 * second while another process still holds it.
 */
using System.IO;
using System.Threading;

namespace JALVIVIK.Models.RPAFramework
{
    public class FileService
    {
        public FileService()
        {
        }


        /// <summary>
        /// A file that opens and is empty returns false at once, with no retry. An IOException
        /// waits 1 second and tries again, so the default ten attempts take at most about ten
        /// seconds. A maxAttempts of 0 returns false immediately.
        /// </summary>
        public bool WaitForFileAvailable(string path, int maxAttempts = 10)
        {
            for (int i = 0; i < maxAttempts; i++)
            {
                try
                {
                    using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        return stream.Length > 0;
                    }
                }
                catch (IOException)
                {
                    Thread.Sleep(1000); // Espera 1 segundo antes de intentar de nuevo
                }
            }

            return false;
        }
    }
}
