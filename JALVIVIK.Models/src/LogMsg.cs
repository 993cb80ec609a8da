/*
 * Writes text logs into a per-day folder under the application base directory. WriteLogInfo
 * replaces a named .txt file with one message, while WriteLog appends a timestamped line to a
 * named .log file under a shared lock. Both create the day folder on demand, naming it from
 * DateTime.Now.
 */
using System;
using System.IO;

namespace JALVIVIK.Models
{
   public class LogMsg
    {
        private static readonly string StartupPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\log\\";  
        /// <summary>
        /// Serialises WriteLog calls within the process; WriteLogInfo does not take this lock.
        /// </summary>
        private static readonly object objLock = new object();
        public LogMsg()//构造函数
        {
        }

        //远传功能写LOG的通用函数

        public static int WriteLogInfo(string nFileName, string nInfo)
        {
            // Returns 1 when the file was written and 2 when opening or writing threw. Directory
            // creation runs outside the try, so its exceptions reach the caller.
            int nReturn = 0;
            string sFullPath;

            sFullPath = StartupPath + "LogMsg\\" + DateTime.Now.ToString("yyyy-MM-dd") + "\\";
            if (sFullPath == null || sFullPath == "")
                return 0;

            if (!Directory.Exists(sFullPath))
                Directory.CreateDirectory(sFullPath);

            if (sFullPath.EndsWith("\\") == false)
                sFullPath = sFullPath + "\\";
            sFullPath = sFullPath + nFileName + ".txt";
            if (sFullPath != null)
            {
                try
                {
                    // FileMode.Create truncates an existing file, so writing "A" and then "B" to
                    // the same name leaves only "B".
                    using (FileStream fsW = new FileStream(sFullPath, FileMode.Create))
                    using (StreamWriter swW = new StreamWriter(fsW))
                    {
                        swW.WriteLine(nInfo);
                        swW.Close();
                        fsW.Close();
                    }
                    nReturn = 1;
                }
                catch (Exception)
                {
                    nReturn = 2;
                }
            }

            return nReturn;

        }
        /// <summary>
        /// 将字符串写入txt文件
        /// </summary>
        /// <param name="type">文件类型（命名规则：功能代码_时间.log）</param>
        /// <param name="content">内容</param>
        public static void WriteLog(string type, string content)
        {
            string path = Path.Combine(StartupPath, "LogMsg", DateTime.Now.ToString("yyyy-MM-dd"));
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            string path_file = Path.Combine(path, type + ".log");
            try
            {
                System.Threading.Monitor.Enter(objLock); 
                // Open and write failures are swallowed, so the caller never learns that a line
                // was lost.
                using (StreamWriter sw = File.AppendText(path_file))
                {
                    sw.WriteLine(string.Format("[{0}]:{1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), content));
                    sw.Close();
                }
            }
            catch
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(objLock); 
            }
        }

    }
}
