/*
 * Runs the message loop only when no other process holds the named mutex "VelriTro", and releases
 * that mutex when the application exits.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace VelriTro.Data
{
    public class AppSingleton
    {
        /// <summary>
        /// Kept in a static field so the mutex stays referenced until OnExit releases it.
        /// </summary>
        private static Mutex m_Mutex;

        public static void Run()
        {
            if (AppSingleton.IsFirstInstance())
            {
                Application.ApplicationExit += new EventHandler(OnExit);
                Application.Run();
            }
        }

        public static void Run(ApplicationContext context)
        {
            if (AppSingleton.IsFirstInstance())
            {
                Application.ApplicationExit += new EventHandler(OnExit);
                Application.Run(context);
            }
        }

        /// <summary>
        /// Only this overload tells the user a second copy was refused; the other two return
        /// silently.
        /// </summary>
        public static void Run(Form mainForm)
        {
            if (AppSingleton.IsFirstInstance())
            {
                Application.ApplicationExit += new EventHandler(OnExit);
                Application.Run(mainForm);
            }
            else
            {
                MessageBox.Show("应用程序已启动！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private static bool IsFirstInstance()
        {
            m_Mutex = new Mutex(false, "VelriTro");
            // A zero timeout tests ownership without blocking: true means this process now owns
            // it.
            return m_Mutex.WaitOne(TimeSpan.Zero,false);
        }

        private static void OnExit(object sender, EventArgs args)
        {
            m_Mutex.ReleaseMutex();
            m_Mutex.Close();
        }
    }
}
