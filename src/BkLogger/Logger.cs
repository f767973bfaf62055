/*
 * A process-wide singleton that appends timestamped, level-tagged lines to a log file in a hidden
 * Logs folder under the working directory. The private constructor runs Create to pick the file
 * path before any write can happen. Each level method checks one bit of LogLevel, then hands the
 * tagged text to Log.
 */
using System;
using System.IO;

namespace BkLogger
{
    public sealed class Logger
    {
        private static readonly Logger _instance = new Logger();
        public static Logger Instance
        {
            get { return _instance; }
        }

        private string LogFile;
        /// <summary>
        /// Bit flags: 1 Debug, 2 Info, 4 Warn, 8 Error. The default 15 enables all four;
        /// SetLogLevel(12) would keep only Warn and Error.
        /// </summary>
        private int LogLevel = 15;

        private Logger()
        {
            this.Create();
        }

        private bool Create()
        {
            string dir = System.Environment.CurrentDirectory + "\\Logs";
            // The file name is built from the date and hour at the moment Create runs.
            LogFile = dir + "\\" + DateTime.Now.ToString("yyyyMMdd-HH") + ".log";

            DirectoryInfo dirInfo = new DirectoryInfo(dir);

            if (dirInfo.Exists == false)
            {
                dirInfo.Create();
                // The Hidden attribute is only added to a folder this call has just created; a
                // Logs folder that already exists is left as it is.
                if ((dirInfo.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                {
                    dirInfo.Attributes |= FileAttributes.Hidden;
                }

                return true;
            }

            return true;
        }

        public void SetLogLevel(int level)
        {
            LogLevel = level;
        }

        public void Debug(string log)
        {
            if ((LogLevel & (int)LOG_LEVEL.DEBUG) == (int)LOG_LEVEL.DEBUG)
                Log("[Debug] " + log);
        }

        public void Info(string log)
        {
            if ((LogLevel & (int)LOG_LEVEL.INFO) == (int)LOG_LEVEL.INFO)
                Log("[Info] " + log);
        }

        public void Warn(string log)
        {
            if ((LogLevel & (int)LOG_LEVEL.WARN) == (int)LOG_LEVEL.WARN)
                Log("[Warn] " + log);
        }

        public void Error(string log)
        {
            if ((LogLevel & (int)LOG_LEVEL.ERROR) == (int)LOG_LEVEL.ERROR)
                Log("[Error] " + log);
        }

        private void Log(string log) //실제 로그파일에 기입
        {
            // The file is opened and closed for every line, and any failure is swallowed, so a
            // logging call never throws to its caller.
            try
            {
                using (StreamWriter sw = new StreamWriter(LogFile, append: true))
                {
                    string strmsg = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + log;
                    sw.WriteLine(strmsg);
                    Console.WriteLine(strmsg); // Console 창에 로그 출력
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
