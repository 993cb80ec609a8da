using System;
using System.Windows.Forms;

namespace JALVIVIK.Presentation
{
    static class Program
    {
        /// <summary>
        /// The program's version, stamped on the grade books it saves.
        /// </summary>
        public static readonly string VERSION = typeof(Program).Assembly.GetName().Version.ToString();

        /// <summary>
        /// The program's entry point: the first argument, when given, is the grade-book file to
        /// open.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new AppContext(args));
        }
    }
}
