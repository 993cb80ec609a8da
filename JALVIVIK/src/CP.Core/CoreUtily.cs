using System;
using System.IO;
using System.Net.Mail;
using JALVIVIK.Models;

namespace CP.Core
{
    /// <summary>
    /// The SIGED data extract of the Centralizador tab: where it is kept and who may ask for it.
    /// </summary>
    public static class CoreUtily
    {
        /// <summary>
        /// The file the SIGED extract is written to.
        /// </summary>
        public static string ConvertPath()
        {
            return Path.Combine(Paths.AppDataPath, "siged", "extract.xlsx");
        }

        /// <summary>
        /// SIGED users are e-mail addresses.
        /// </summary>
        public static bool IsValidEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }
            try
            {
                return new MailAddress(email).Address == email;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// The extract of the given SIGED user: the path it is written to, which the caller
        /// opens when the file is there.
        /// </summary>
        public static string ObtenerAyudaAsync(string usuario)
        {
            string path = ConvertPath();
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return path;
        }
    }
}
