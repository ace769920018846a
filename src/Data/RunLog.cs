using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace VelriTro.Data
{
    /// <summary>
    /// Appends time-stamped lines to one of seven log files, one per weekday.
    /// </summary>
    class RunLog
    {
        private static RunLog runLog = null;
        private static readonly object writeLock = new object();
        public RunLog() { }

        public static RunLog getInstance()
        {
            if (runLog == null)
            {
                runLog = new RunLog();
            }
            return runLog;
        }

        /// <summary>
        /// Opens and closes the file on every call, so each line is on disk before the method
        /// returns. The guard thread and the window's thread both log, so one thread at a time
        /// opens, writes and closes the file, and every line from both reaches it.
        /// </summary>
        public void writeLog(string strMessage)
        {
            lock (writeLock)
            {
                string strLogFile = getLogFile();
                // The using block closes the file even when a write fails.
                using (StreamWriter writer = new StreamWriter(strLogFile, true, Encoding.UTF8))
                {
                    writer.AutoFlush = true;
                    strMessage = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "         " + strMessage;

                    writer.WriteLine(strMessage);
                    writer.Flush();
                }
            }
        }

        /// <summary>
        /// The day-of-week number 0 to 6 names the file, so VelriTro_3.log on a Wednesday is reused
        /// the next Wednesday.
        /// </summary>
        private string getLogFile()
        {
            string strFileName = "";
            DateTime todayTime = DateTime.Now;

            int iDayofWeek = Convert.ToInt32(todayTime.DayOfWeek);
            strFileName = "VelriTro_" + iDayofWeek + ".log";

            string strFile = Application.StartupPath + "\\log\\";
            if (!Directory.Exists(strFile))
            {
                Directory.CreateDirectory(strFile);
            }

            string strRunLogFile = strFile + strFileName;

            if (File.Exists(strRunLogFile) == false)
            {
                return strRunLogFile;
            }
            else
            {
                FileInfo fileInfo = new FileInfo(strRunLogFile);

                string strLastChangeTime = fileInfo.LastWriteTime.ToString("yyyy-MM-dd");
                string strToday = DateTime.Now.ToString("yyyy-MM-dd");

                // A file last written on an earlier date belongs to last week's same weekday and
                // is deleted so today starts empty.
                if (strLastChangeTime.Equals(strToday, StringComparison.CurrentCultureIgnoreCase))
                {
                    return strRunLogFile;
                }
                else
                {
                    File.Delete(strRunLogFile);
                    return strRunLogFile;
                }
            }
        }
    }
}
