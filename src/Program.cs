/*
 * Allows one instance through a named mutex, then runs MainForm and logs any exception that
 * escapes it.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using VelriTro.Data;

namespace VelriTro
{
    static class Program
    {
        public static string PROCESSNAME = "VelriTro";

        /// <summary>
        /// The createdNew result goes into isAppRunning: true when this process made the mutex,
        /// false when another instance holds it.
        /// </summary>
        static Mutex mutex = new Mutex(true, "VelriTro", out isAppRunning);
        /// <summary>
        /// No initializer, so the value set by the mutex initializer is kept.
        /// </summary>
        static bool isAppRunning;

        [STAThread]
        static void Main()
        {
            RunLog.getInstance().writeLog("the mutex value is: " + isAppRunning.ToString());
            if (!isAppRunning)
            {
                MessageBox.Show("VelriTro已经在运行！");
                Environment.Exit(1);
                return;
            }
            Application.SetCompatibleTextRenderingDefault(false);
            RunLog.getInstance().writeLog("begin running application");
            try
            {
                Application.Run(new MainForm());
            }
            catch (Exception e)
            {
                RunLog.getInstance().writeLog(e.Message);
                RunLog.getInstance().writeLog(e.StackTrace);
            }
        }
    }
}
