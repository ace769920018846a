/*
 * MonitorItem holds one watched program's settings and last known status, and MonitorOperation
 * runs a background loop over JRConfig.getInstance().monitorItemList. While bThreadRun is true,
 * each pass looks up processes by an item's module name. It launches a monitored program that has
 * none, kills every instance when there is more than one, and kills a single instance that is not
 * responding or not monitored, updating bStatus as it goes. After the items, it may bring two
 * configured windows to the front every iSetForeground passes, then sleeps iMonitorTime. Once
 * stop() clears the flag, the next pass kills all processes of every item and blocks on eventRun
 * until start() signals it.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VelriTro.Config;
namespace VelriTro.Data
{
    /// <summary>
    /// 被监控应用程序的数据封装类
    /// </summary>
    class MonitorItem
    {
        /// <summary>
        /// 使用此标志判断该进程是否已经启动
        /// </summary>
        public bool bStatus;
        /// <summary>
        /// 隐藏窗口标志，将隐藏被监控窗口
        /// </summary>
        public bool bHidden;
        /// <summary>
        /// 监控应用程序的标志，为真则表示要启动被监控的程序
        /// </summary>
        public bool bMonitor;
        /// <summary>
        /// 监控程序名称
        /// </summary>
        public string strMonitorName = "";
        /// <summary>
        ///  监控程序模块名称
        /// </summary>
        public string strModuleName = "";
        
        /// <summary>
        /// 返回状态
        /// </summary>
        /// <returns>返回状态</returns>
        public string getStatus()
        {
            // bStatus only records what the monitor loop last did to this item's process, so "√"
            // means the loop last started it, not that it is running now.
            if(bStatus)
                return "√";
            return "×";
        }
        /// <summary>
        /// 列表中显示监控程序名称
        /// </summary>
        public override string ToString()
        {
            return strMonitorName;
        }
    }
    /// <summary>
    ///监控进程的核心类
    /// </summary>
    class MonitorOperation
    {
        /// <summary>
        /// Created and started in the constructor and never ended, so the loop lives as long as the
        /// process.
        /// </summary>
        private Thread monitorThread;
        /// <summary>
        /// Starts unsignaled; the stopped branch waits on it and start() sets it. A Set made while
        /// the thread is not waiting stays pending, so the next WaitOne returns at once, and the
        /// wait then resets the event.
        /// </summary>
        private AutoResetEvent eventRun = new AutoResetEvent(false);
        /// <summary>
        /// 线程运行标志
        /// </summary>
        public bool bThreadRun = true;
        private string strLogMessage = "";
        /// <summary>
        /// bThreadRun starts true and the thread starts here, so monitoring begins with no call to
        /// start().
        /// </summary>
        public MonitorOperation()
        {
            monitorThread = new Thread(new ThreadStart(monitorStart));
            // A background thread, so the process ends when the program's main thread does.
            monitorThread.IsBackground = true;
            monitorThread.Start();
        }

        /// <summary>
        /// 启动监控
        /// </summary>
        public void start()
        {
            // The flag is set before the event is signaled so that the woken thread sees true and
            // takes the monitoring branch instead of killing everything and waiting again.
            bThreadRun = true;
            eventRun.Set();
        }
        /// <summary>
        /// 暂停监控
        /// </summary>
        public void stop()
        {
            // Only clears the flag; the thread notices it after finishing its current pass and
            // sleep, and only then kills the monitored processes.
            bThreadRun = false;
        }

        /// <summary>
        /// win32接口，设置窗口位置
        /// </summary>
        /// <param name="hwnd">窗口句柄</param>
        /// <param name="hWndInsertAfter"></param>
        /// <param name="x">X坐标</param>
        /// <param name="y">Y坐标</param>
        /// <param name="cx">width</param>
        /// <param name="cy">height</param>
        /// <param name="wFlags"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        public static extern int SetWindowPos(int hwnd,int hWndInsertAfter,int x,int y,int cx,int cy,int  wFlags);

        /// <summary>
        /// 线程启动函数
        /// </summary>
        public void monitorStart()
        {
            // Counts passes since the windows were last raised; it is local to the thread and
            // survives stop and start cycles.
            int iForegroundCount = 0;
            while (true)
            {
                //监控运行
                if (bThreadRun)
                {
                    // Read again on every pass, so a changed interval takes effect on the next
                    // pass; it is passed to Thread.Sleep as milliseconds.
                    int iMonitorTime = JRConfig.getInstance().iMonitorTime;
                    //循环监控每一个需要监控的项
                    foreach (MonitorItem item in JRConfig.getInstance().monitorItemList)
                    {
                        //取得进程名和程序名
                        string strModuleName = item.strModuleName;
                        // The monitor name is used in log text and as the path of the program to
                        // launch, while the module name is what the process lookup matches.
                        string strMonitorName = item.strMonitorName;
                        //是否要隐藏窗口
                        bool bHidden = item.bHidden;
                        //是否要监控
                        bool bMonitor = item.bMonitor;
                        //取得进程列表
                        Process[] processes;
                        //根据模块名字查找进程
                        processes = Process.GetProcessesByName(strModuleName);
                        //没找到
                        if (processes.Length == 0)
                        {
                            //是否需要监控，要监控则开始监控
                            if (bMonitor)
                            {
                                strLogMessage = String.Format("发现进程不存在，自动启动进程{0}", strMonitorName);
                                RunLog.getInstance().writeLog(strLogMessage);
                                try
                                {
                                    //进程不存在，自动启动它
                                    ProcessStartInfo psi = new ProcessStartInfo();
                                    // The program is launched from the folder this application
                                    // started in, so strMonitorName is a path relative to that
                                    // folder.
                                    psi.FileName = Application.StartupPath + "\\" + strMonitorName;
                                    //设置隐藏标志
                                    if (bHidden)
                                    {
                                        psi.WindowStyle = ProcessWindowStyle.Hidden;
                                    }
                                    else
                                    {
                                        psi.WindowStyle = ProcessWindowStyle.Normal;
                                    }
                                    // Whether this run gives a hidden or normal window comes only
                                    // from the item's bHidden flag set just above.
                                    Process.Start(psi);
                                }
                                catch (Exception e)
                                {
                                    RunLog.getInstance().writeLog("Start Process Exception:" + e.StackTrace);
                                    // Skipping to the next item leaves bStatus as it was when the
                                    // launch throws.
                                    continue;
                                }
                                // Set only after Process.Start returns without throwing; the new
                                // process is not checked.
                                item.bStatus = true;
                            }
                        }
                        else if (processes.Length > 1)
                        {
                            //存在不止一个进程，杀死全部 做dolphin的双实例启动防御措施
                            strLogMessage = String.Format("发现{0}个{1}进程，全部杀死", processes.Length, strMonitorName);
                            RunLog.getInstance().writeLog(strLogMessage);
                            // Each instance is killed in its own try block, so a failure on one is
                            // logged and the rest are still killed.
                            foreach (Process process in processes)
                            {
                                try
                                {
                                    process.Kill();
                                }
                                catch (Exception e)
                                {
                                    RunLog.getInstance().writeLog("Kill Process Exception:" + e.StackTrace);
                                }
                            }
                            // On a later pass, if no instance remains and the item is monitored,
                            // the zero-process branch starts one again; for example, two running
                            // instances are both killed now and a single one is launched on the
                            // next pass.
                            item.bStatus = false;
                        }
                        else if (processes.Length == 1)
                        {
                            //找到一个进程，检查其响应
                            if (!processes[0].Responding)
                            {
                                //如果无响应，则杀死
                                try
                                {
                                    strLogMessage = String.Format("发现进程无响应，杀死进程{0}", strMonitorName);
                                    RunLog.getInstance().writeLog(strLogMessage);
                                    processes[0].Kill();
                                    item.bStatus = false;
                                    // Skipping ahead avoids the bMonitor check below, since this
                                    // process has already been killed.
                                    continue;
                                }
                                catch (Exception e)
                                {
                                    RunLog.getInstance().writeLog("发现进程无响应，杀死进程时异常:" + e.Message);
                                    // When the kill throws, bStatus is left unchanged and the
                                    // unmonitored check is skipped for this pass.
                                    continue;
                                }

                            }
                            // A single responsive process is killed only when the item is not
                            // monitored; for a monitored item it is left running and bStatus is
                            // not touched.
                            if (!bMonitor)
                            {
                                //如果没有设置监控Monitor 杀死进程
                                strLogMessage = String.Format("发现{0}个{1}进程，全部杀死", processes.Length, strMonitorName);
                                RunLog.getInstance().writeLog(strLogMessage);
                                try
                                {
                                    processes[0].Kill();
                                }
                                catch (Exception e)
                                {
                                    RunLog.getInstance().writeLog("Kill Process Exception:" + e.StackTrace);
                                }
                                item.bStatus = false;
                            }
                        }
                    }
                    //窗口置顶
                    int iSetForeground = JRConfig.getInstance().iSetForeground;
                    // Zero turns window raising off; otherwise it is the number of passes between
                    // raises.
                    if (iSetForeground != 0)
                    {
                        // Windows are raised only on passes where the counter is zero; with
                        // iSetForeground 3 the counter runs 0, 1, 2, then resets after 3, so
                        // windows rise on passes 1, 4, 7 and so on.
                        if (iForegroundCount == 0)
                        {
                            //设置播放器在最前面
                            string strPlayerName = JRConfig.getInstance().strPlayerName;
                            // The window title is taken as the file name before its first dot,
                            // e.g. "Player.exe" gives "Player", and a name without a dot is the
                            // title itself; an empty name raises no window.
                            strPlayerName = strPlayerName.Split('.')[0];
                            int nWindowHandle = strPlayerName == "" ? 0 : FindWindow(null, strPlayerName);
                            if (nWindowHandle != 0)
                            {
                                SetForegroundWindow((IntPtr)nWindowHandle);
                            }
                            // A second window, named by strCloseMonitorPlayer, is raised by the
                            // same first-dot title rule, after the player window.
                            strPlayerName = JRConfig.getInstance().strCloseMonitorPlayer;
                            strPlayerName = strPlayerName.Split('.')[0];
                            nWindowHandle = strPlayerName == "" ? 0 : FindWindow(null, strPlayerName);
                            if (nWindowHandle != 0)
                            {
                                SetForegroundWindow((IntPtr)nWindowHandle);
                            }

                        }
                        iForegroundCount++;
                        // With iSetForeground 1 the counter goes from 0 to 1 and resets at once,
                        // so windows are raised on every pass.
                        if (iForegroundCount == iSetForeground)
                        {
                            iForegroundCount = 0;
                        }
                    }
                    //每监控完一轮就睡眠指定时间
                    Thread.Sleep(iMonitorTime);
                }
                else
                {
                    //得到监控项的数组
                    foreach (MonitorItem item in JRConfig.getInstance().monitorItemList)
                    {
                        //程序名和模块名
                        string strMonitorName = item.strMonitorName;
                        string strModuleName = item.strModuleName;
                        //取得指定模块名称的所有进程列表
                        Process[] processes = Process.GetProcessesByName(strModuleName);
                        // This line is logged once per item, even when no process of that module
                        // is found.
                        strLogMessage = "收到结束监控命令，杀死全部进程";
                        RunLog.getInstance().writeLog(strLogMessage);
                        //杀死进程
                        foreach (Process process in processes)
                        {
                            try
                            {
                                process.Kill();
                                item.bStatus = false;
                            }
                            catch (Exception e)
                            {
                                RunLog.getInstance().writeLog("杀死进程" + process.ProcessName + "时异常:" + e.Message);
                            }
                        }
                        // Every item ends with bStatus false here, whether or not its kills
                        // succeeded.
                        item.bStatus = false;
                    }
                    // Blocks until start() signals the event; the loop then checks bThreadRun
                    // again and resumes monitoring with the next pass.
                    eventRun.WaitOne();//强制挂起，直到消息再启动
                }



            }//end while


        }
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_MINIMIZE = 0xF020;
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern Int32 SendMessage(IntPtr HWnd, UInt32 Msg, Int32 WParam, Int32 LParam);

    }
}
