/*
 * Keeps a tray-resident monitor window: the constructor loads the JRConfig singleton, shows one
 * list row per configured MonitorItem, starts MonitorOperation and sets up its timers. Every two
 * seconds timerUpdate_Tick refreshes each row and polls the startup folder for an update package,
 * a missing Restart.txt and CloseMonitor.txt, and watches for two error-dialog titles. The list
 * view, the tick and the hidden-window checkbox all read the same config item list, so a reload
 * must be followed by initMonitorList. Exit paths stop monitoring, sleep at least iMonitorTime,
 * then call Environment.Exit, because closing the window only minimizes it.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Xml;
using System.Management;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Diagnostics;

using VelriTro.Config;
using VelriTro.Data;
using VelriTro.DialogBox;
using System.Threading;
using System.ComponentModel;

namespace VelriTro
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// With a null class name this matches a top-level window by its exact title; the handle
        /// comes back as an int, 0 when none matches, and callers cast it to IntPtr.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// Called with 1 (SW_SHOWNORMAL) to show and 0 (SW_HIDE) to hide a window found by title.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);

        /// <summary>
        /// Scratch text for the next RunLog line; each handler overwrites it before writing.
        /// </summary>
        private string strLogMessage="";
        /// <summary>
        /// First line of LocalMac.conf, written as the title attribute of the network status bill.
        /// </summary>
        private string strLocalMac = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        public MainForm()
        {
            // Must run first, since every later step touches designer controls.
            InitializeComponent();

            //如果本机的MAC地址文件没有，则弹出MAC地址文件
            string strFile = System.Windows.Forms.Application.StartupPath + "\\LocalMac.conf";
            // The dialog is modal, so it must finish before readLocalMac runs. Closed without a
            // choice, it creates no file: the MAC stays empty and the next start asks again.
            if (!File.Exists(strFile))
            {
                SelMacForm selMacForm = new SelMacForm();
                selMacForm.ShowDialog();
            }
            readLocalMac();
            strLogMessage = String.Format("启动进程保护程序");
            RunLog.getInstance().writeLog(strLogMessage);

            // Load runs once the window handle exists, which the hot key registration needs.
            this.Load += new EventHandler(MainForm_Load);
           //后台配置类初始化
            JRConfig.getInstance().initData();
            
            //业务类初始化
            monitorOperation = new MonitorOperation();

            //初始化监控列表
            initMonitorList();

            //窗体大小改变
            this.SizeChanged += new EventHandler(MainForm_SizeChanged);
            
            //托盘菜单显示
            this.ToolStripMenuItem_Show.Click += new EventHandler(ToolStripMenuItem_Show_Click);
            //托盘菜单隐藏
            this.ToolStripMenuItem_Hide.Click += new EventHandler(ToolStripMenuItem_Hide_Click);
            //托盘菜单
            this.ToolStripMenuItem_Exit.Click += new EventHandler(ToolStripMenuItem_Exit_Click);
            
            //启动最小化显示
            this.WindowState = FormWindowState.Minimized;
          
            btnStartMonitor.Click += new EventHandler(btnStartMonitor_Click);
            btnStopMonitor.Click += new EventHandler(btnStopMonitor_Click);
            btnConfig.Click += new EventHandler(btnConfig_Click);
            btnExitMonitor.Click += new EventHandler(btnExitMonitor_Click);
            btnSysConfig.Click += new EventHandler(btnSysConfig_Click);
            checkBoxShowWindow.CheckedChanged += new EventHandler(checkBoxShowWindow_CheckedChanged);
            

            //立即开始监控
            startMonitor();
            btnStopMonitor.Enabled = true;
            btnStartMonitor.Enabled = false;

            
            //间隔时间类杀死commservice
            if (JRConfig.getInstance().iCommserviceDelay != 0)
            {
                // iCommserviceDelay is in seconds, so 30 gives 30000 ms; zero means no timer at
                // all, and the tick kills commservice once and then stops itself.
                timerCommDelay = new System.Windows.Forms.Timer();
                timerCommDelay.Interval = JRConfig.getInstance().iCommserviceDelay * 1000;
                timerCommDelay.Tick += new EventHandler(timerCommDelay_Tick);
                timerCommDelay.Start();
            }

            //更新网络状态
            if (JRConfig.getInstance().bLocalMac)
            {
                timerLocalMac = new System.Windows.Forms.Timer();
                // 1 * 60 * 1000 = 60000 ms, so the network bill is rewritten once a minute while
                // bLocalMac is set.
                timerLocalMac.Interval = 1 * 60 * 1000;
                timerLocalMac.Tick += new EventHandler(timerLocalMac_Tick);
                timerLocalMac.Start();
            }
            // Runs whatever bLocalMac is, so the bill is written once at startup even without the
            // minute timer.
            updateStatusBill();

            //开始任务
            timerUpdate = new System.Windows.Forms.Timer();
            // Polling period of 2000 ms; the tick runs on the UI thread, so its sleeps and file
            // checks pause the window.
            timerUpdate.Interval = 2000;
            timerUpdate.Tick += new EventHandler(timerUpdate_Tick);
            timerUpdate.Start();
        }
        /// <summary>
        /// 初始化监控列表，每个监控项一行
        /// </summary>
        private void initMonitorList()
        {
            // Each row's key and text are the item's strMonitorName, and timerUpdate_Tick finds
            // rows by that key, so this must rerun whenever the item list is reloaded.
            listViewMonitor.Items.Clear();
            int iCount = JRConfig.getInstance().monitorItemList.Count;
            for (int i = 0; i < iCount; i++)
            {
                MonitorItem monitorItem = (MonitorItem)JRConfig.getInstance().monitorItemList[i];
                string strMonitorName = monitorItem.strMonitorName;

                listViewMonitor.Items.Add(strMonitorName, strMonitorName, i);
                // Second column, left empty here, that timerUpdate_Tick fills as SubItems[1] with
                // the item's status.
                listViewMonitor.Items[strMonitorName].SubItems.Add("");
            }
        }
        /// <summary>
        /// 防止进程被多次启动
        /// </summary>
        private void onlyone()
        {
            int count = 0;//计算剩余同样进程个数
            //定义一个进程数组，将获取进程复制到该进程数组
            Process[] processes = Process.GetProcesses();
            //strName为进程名称
            foreach (Process pro in processes)
            {
                if (pro.ProcessName == Process.GetCurrentProcess().ProcessName)
                {
                    //如果进程数组中存在的进程名称和当前执行的进程名称一样，让数量＋1
                    count += 1;
                }
            }
            if (count > 1)
            {
                //出现了同名进程，提示进程已经运行，弹出提示窗口
                MessageBox.Show("进程监控已经在运行中。 ", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                System.Environment.Exit(1);
            }
        }
        /// <summary>
        /// 加载事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            //热键注册 
            HotKey.RegisterHotKey(this.Handle, 100, HotKey.KeyModifiers.Alt, Keys.D1);
        }
        /// <summary>
        /// 热键显示窗口
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // WM_HOTKEY is the Win32 message posted for a registered hot key; its wParam carries
            // the id given at registration.
            const int WM_HOTKEY = 0x0312;
            switch (m.Msg)
            {
                case WM_HOTKEY:
                    IntPtr wParam = m.WParam;
                    int iWParam = wParam.ToInt32();
                    switch (iWParam)
                    {
                        // 100 is the id registered in MainForm_Load for Alt+1; changing one
                        // requires changing the other.
                        case 100:
                            this.Show();
                            this.WindowState = FormWindowState.Normal;
                            this.Activate();
                            break;
                    }
                    break;
            }
            // Every message, the hot key included, still goes to the base handler.
            base.WndProc(ref m);
        }
        /// <summary>
        /// 读取本机的MAC地址
        /// </summary>
        private void readLocalMac()
        {
             // Only the first line is kept; a missing file leaves strLocalMac as it was, which is
             // empty at startup.
             string strFile = System.Windows.Forms.Application.StartupPath + "\\LocalMac.conf";
             if (!File.Exists(strFile))
             {
                 return;
             }

             // An empty file makes ReadLine return null, and that null goes into strLocalMac.
             System.IO.FileStream fs = new FileStream(strFile, System.IO.FileMode.Open);
             System.IO.StreamReader sr = new StreamReader(fs);
             sr.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
             strLocalMac = sr.ReadLine();
             sr.Close();
             sr.Dispose();
             fs.Close();
             fs.Dispose();
         }
        /// <summary>
        /// 定时更新网络状态报单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerLocalMac_Tick(object sender, EventArgs e)
        {
            updateStatusBill();
        }
        /// <summary>
        /// 获取网络连接状态
        /// </summary>
        public string NetStatus()
        {
            ManagementObjectCollection moc;
            string oReturn = "";
            ManagementObjectSearcher searcher = new ManagementObjectSearcher();
            searcher.Query.QueryString = "Select  *  From  Win32_NetworkAdapter  ";
            moc = searcher.Get();
            foreach (ManagementObject mo in moc)
            {
                foreach (PropertyData pd in mo.Properties)
                {
                    // Every adapter is scanned: once one reports 2 (connected) that value is kept,
                    // else the value is from the last adapter that reports a non-null status.
                    if (pd.Name.Equals("NetConnectionStatus") && pd.Value != null && oReturn != "2")
                    {
                        oReturn = pd.Value.ToString();
                    }
                }
            }

            // Maps the Win32_NetworkAdapter NetConnectionStatus code to text; an unknown code, or
            // no adapter reporting one, gives "", which updateStatusBill treats as not connected.
            switch (oReturn)
            {
                case "0":
                    return "Disconnected";
                case "1":
                    return "Connecting  ...";
                case "2":
                    return "Connected";
                case "3":
                    return "Disconnecting  ...";
                case "4":
                    return "Hardware  not  present";
                case "5":
                    return "Hardware  disabled";
                case "6":
                    return "Hardware  malfunction";
                case "7":
                    return "Media  disconnected";
                case "8":
                    return "Authenticating";
                case "9":
                    return "Authentication  succeeded";
                case "10":
                    return "Authentication  failed";
                default:
                    return "";
            }
        }
        /// <summary>
        /// 更新网络状态报单
        /// </summary>
        private void updateStatusBill()
        {
            // When connected, clipname is connect.png and thumbnail disconnect.png; any other
            // status, an empty one included, swaps the two.
            string strClipName = "";
            string strThumbnail = "";
            if (NetStatus().Equals("Connected", StringComparison.CurrentCultureIgnoreCase))
            {
                strClipName = "connect.png";
                strThumbnail = "disconnect.png";
            }
            else
            {
                strClipName = "disconnect.png";
                strThumbnail = "connect.png";
            }
            string strBillFile = System.Windows.Forms.Application.StartupPath + "\\playbill\\网络状态.bill";

            // The document is rebuilt in full on each call: a data root carrying columnname and
            // the current sendtime, holding one item whose title is strLocalMac and whose two
            // attributes name the images.
            XmlDocument xmldoc = new XmlDocument();
            XmlDeclaration xmldeclaration = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmldoc.AppendChild(xmldeclaration);
            XmlElement elelist = xmldoc.CreateElement("data");

            elelist.SetAttribute("columnname", "网络状态");
            string strTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            elelist.SetAttribute("sendtime", strTime);

            xmldoc.AppendChild(elelist);

            XmlElement eleItem = xmldoc.CreateElement("item");
            eleItem.SetAttribute("title", strLocalMac);
            eleItem.SetAttribute("clipname", strClipName);
            eleItem.SetAttribute("thumbnail", strThumbnail);
            elelist.AppendChild(eleItem);
            //创建XML结果集文件
            try
            {
                // Save failures, such as a missing playbill folder, are swallowed, so the previous
                // bill file stays as it was.
                xmldoc.Save(strBillFile);
            }
            catch
            {
            }
        }

        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            // Any exception, for example a row key that initMonitorList did not add, ends the
            // whole tick here, so the update, restart and CloseMonitor checks wait for a later
            // tick that gets through.
            try
            {
                foreach (MonitorItem monitorItem in JRConfig.getInstance().monitorItemList)
                {
                    string strMonitorName = monitorItem.strMonitorName;
                    string status = monitorItem.getStatus();
                    //都显示，为了debug
                    listViewMonitor.Items[strMonitorName].SubItems[1].Text = status;

                    // bStatus false paints the row red, true paints it black; the status text is
                    // shown either way.
                    if (monitorItem.bStatus == false)
                    {
                        listViewMonitor.Items[strMonitorName].ForeColor = Color.Red;
                    }
                    else
                    {
                        listViewMonitor.Items[strMonitorName].ForeColor = Color.Black;
                    }
                }

                string strUpdateDir=System.Windows.Forms.Application.StartupPath+"\\Update";

                //如果更新服务的目录不存在，创建目录
                if (!Directory.Exists(strUpdateDir))
                {
                    Directory.CreateDirectory(strUpdateDir);
                }
                // Only the first returned package is handled per tick; startUpdate ends the
                // process when its version check passes.
                string[] fileArr = Directory.GetFiles(strUpdateDir, "*.rar");
                //Update目录下有文件
                if (fileArr.Length > 0)
                {
                    RunLog.getInstance().writeLog("发现文件更新包文件，开始执行更新操作");
                    // One-second pause on the UI thread before the package is handled.
                    Thread.Sleep(1000);
                    
                    startUpdate(fileArr[0]);
                }
                
                //检查需要重起动的情况
                //Microsoft .NET Framework
                // FindWindow matches the whole title exactly. Each tick that still sees such a
                // dialog starts ReStart.bat again. The relative path resolves against the current
                // working directory.
                IntPtr hwnd = (IntPtr)FindWindow(null, "Microsoft .NET Framework");
                if (hwnd != System.IntPtr.Zero)
                {
                    System.Diagnostics.Process.Start("ReStart.bat");
                }
                hwnd = (IntPtr)FindWindow(null, "Microsoft Visual C++ Runtime Library");
                if (hwnd != System.IntPtr.Zero)
                {
                    System.Diagnostics.Process.Start("ReStart.bat");
                }
                //文件方式重起动，在后台，发布文件，如果Restart.txt文件不存在，创建这个文件，如果Restart.txt文件存在，不创建
                //如果创建成功，就重起动系统，否则，不重起动系统
                string strRestartFile = System.Windows.Forms.Application.StartupPath + "\\Restart.txt";

                StreamWriter sw; 
                // Restart.txt works as a one-shot trigger: deleting it makes the next tick create
                // an empty file and run ReStart.bat, and while it exists nothing happens.
                if (!File.Exists(strRestartFile))
                {
                    RunLog.getInstance().writeLog("发现文件Restart.txt不存在，创建并执行重启动");
                    sw = new StreamWriter(strRestartFile, false, Encoding.UTF8);
                    sw.AutoFlush = true;
                    sw.Flush();
                    sw.Close();
                    System.Diagnostics.Process.Start("ReStart.bat");
                }

                //发现CloseMonitor文件存在时，关闭监控
                string strCloseFile = System.Windows.Forms.Application.StartupPath + "\\CloseMonitor.txt";

                // Present, the strPlayerName item stops being monitored and the
                // strCloseMonitorPlayer item starts; absent, the reverse. This repeats every tick,
                // so other changes to bMonitor for those two items are undone within two seconds;
                // if both names are equal, the second assignment wins.
                if (File.Exists(strCloseFile))
                {
                    string strPlayerName = JRConfig.getInstance().strPlayerName;
                    string strCloseMonitorPlayer = JRConfig.getInstance().strCloseMonitorPlayer;

                    foreach (MonitorItem monitorItem in JRConfig.getInstance().monitorItemList)
                    {
                        if (strPlayerName.Equals(monitorItem.strMonitorName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            monitorItem.bMonitor = false;
                        }
                        if (strCloseMonitorPlayer.Equals(monitorItem.strMonitorName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            monitorItem.bMonitor = true;
                        }
                    }
                }
                else
                {
                    string strPlayerName = JRConfig.getInstance().strPlayerName;
                    string strCloseMonitorPlayer = JRConfig.getInstance().strCloseMonitorPlayer;

                    foreach (MonitorItem monitorItem in JRConfig.getInstance().monitorItemList)
                    {
                        if (strPlayerName.Equals(monitorItem.strMonitorName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            monitorItem.bMonitor = true;
                        }
                        if (strCloseMonitorPlayer.Equals(monitorItem.strMonitorName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            monitorItem.bMonitor = false;
                        }
                    }
                }
                
            }
            catch(Exception exp)
            {
                // Only the stack trace is logged, not the exception message.
                RunLog.getInstance().writeLog("timerUpdate_Tick throw exception ,print it below:");
                RunLog.getInstance().writeLog(exp.StackTrace);
            }

           
        }
        //文件定时更新处理
        private void startUpdate(string strFileName)
        {
            strLogMessage = String.Format("发现更新版本包{0}，准备更新", strFileName);
            RunLog.getInstance().writeLog(strLogMessage);
            // A package whose name yields no version is refused but stays in Update, so each later
            // tick finds and logs it again.
            if (!JudgeVersion(strFileName))
            {
                return;
            }
            
            //发布退出监控指令
            strLogMessage = String.Format("开始更新版本包，发布结束监控命令！");
            RunLog.getInstance().writeLog(strLogMessage);
            // Monitoring is stopped first, and the two sleeps give it iMonitorTime plus 500 ms
            // before the batch file runs.
            monitorOperation.stop();
            //等待监控程序退出
            Thread.Sleep(JRConfig.getInstance().iMonitorTime);

            Thread.Sleep(500);
            
            // Hidden before the process exits so no icon is left in the tray.
            this.notifyIconShell.Visible = false;

            //启动bat文件
            // Quoted, so a path with spaces reaches the batch file as one argument.
            System.Diagnostics.Process.Start("d:\\filedir\\Update.bat", "\"" + strFileName + "\"");

            //退出进程
            System.Environment.Exit(0);
        }
        //判断版本是否合法
        private bool JudgeVersion(string strFileName)
        {
            // Only a non-empty version reaches LastVersion.conf, which is overwritten with it
            // before any update step runs.
            string strVersion=getVersion(strFileName);
            //版本号为空
            if (strVersion == "")
            {
                strLogMessage = String.Format("判断更新包版本是否合法，失败！");
                RunLog.getInstance().writeLog(strLogMessage);
                return false;
            }
            //记录到LastVersion.conf,覆盖进去
            string strLastVersion = System.Windows.Forms.Application.StartupPath + "\\LastVersion.conf";
            // Encoding.UTF8 puts a byte-order mark before the version text.
            StreamWriter sw = new StreamWriter(strLastVersion, false, Encoding.UTF8);
            sw.AutoFlush = true;
            sw.WriteLine(strVersion);
            sw.Flush();
            sw.Close();
            

            return true;
        }
        //从rar文件名中找出版本号
        private string getVersion(string strFileName)
        {
            string strVersion = "";
            // The version is the text between the first underscore and the next dot of the file
            // name; the folders are left out. For example, C:\my_app\Update\pkg_20.rar gives 20,
            // and pkg_1.2.rar gives 1. There must be a dot after the underscore, or Substring throws.
            strFileName = Path.GetFileName(strFileName);
            int istart = strFileName.IndexOf("_");
            if (istart == -1)
            {
                return strVersion;
            }
            strVersion = strFileName.Substring(istart + 1);
            strVersion = strVersion.Substring(0,strVersion.IndexOf("."));
            return strVersion;
        }

        private void timerCommDelay_Tick(object sender, EventArgs e)
        {
            // Matches every process named commservice; a kill that fails, for example because the
            // process already ended, is ignored.
            Process[] processes = Process.GetProcessesByName("commservice");
            foreach (Process pc in processes)
            {
                try
                {
                    pc.Kill();
                }
                catch
                {
                }
            }
            // Stopping after the first tick makes this a single delayed kill.
            timerCommDelay.Stop();
        }

        private void btnStopMonitor_Click(object sender, EventArgs e)
        {
            strLogMessage = String.Format("点击“停止监控”按钮，手动发布停止监控命令！");
            RunLog.getInstance().writeLog(strLogMessage);
            // The buttons are toggled so only the opposite action is enabled.
            monitorOperation.stop();

            btnStopMonitor.Enabled = false;
            btnStartMonitor.Enabled = true;
            
        }
        /// <summary>
        /// 开始监控
        /// </summary>
        private void startMonitor()
        {
            // Same steps as btnStartMonitor_Click; only the log line differs.
            strLogMessage = String.Format("自动运行，开始监控！");
            RunLog.getInstance().writeLog(strLogMessage);
            monitorOperation.start();
            btnStartMonitor.Enabled = false;
            btnStopMonitor.Enabled = true;
        }
        private void btnStartMonitor_Click(object sender, EventArgs e)
        {
            strLogMessage = String.Format("点击“开始监控”按钮，手动发布开始监控命令！");
            RunLog.getInstance().writeLog(strLogMessage);
            monitorOperation.start();
            btnStartMonitor.Enabled = false;
            btnStopMonitor.Enabled = true;
        }

        private void btnExitMonitor_Click(object sender, EventArgs e)
        {
            strLogMessage = String.Format("点击“退出监控”按钮，手动发布退出监控命令！");
            RunLog.getInstance().writeLog(strLogMessage);
            monitorOperation.stop();
           

            // Waits iMonitorTime + 500 ms, so 3000 gives 3500 ms; the tray Exit menu waits
            // iMonitorTime only.
            Thread.Sleep(JRConfig.getInstance().iMonitorTime + 500);

           
            notifyIconShell.Visible = false;
            // OnClosing cancels this Close, so the process ends at Environment.Exit.
            this.Close();
            Dispose();
            Application.Exit();
            Environment.Exit(0);
        }

       

        private void btnConfig_Click(object sender, EventArgs e)
        {
            // Modeless and new on each click, so several config windows can be open at once.
            ItemConfigForm itemConfig = new ItemConfigForm();
            itemConfig.Show();
        }

        private void btnSysConfig_Click(object sender, EventArgs e)
        {
            SysConfigForm sysConfig = new SysConfigForm();
            // Modal; nothing changes unless the dialog reports bSaveSuccess.
            sysConfig.ShowDialog();
            if (sysConfig.bSaveSuccess == true)
            {
                //需要重新初始化数据
                if (monitorOperation.bThreadRun == true)
                {
                    monitorOperation.stop();
                    Thread.Sleep(JRConfig.getInstance().iMonitorTime + 500);
                    JRConfig.getInstance().initData();
                    monitorOperation.start();
                }
                else
                {
                    JRConfig.getInstance().initData();
                }
                // Rebuilt in both cases so the row keys match the reloaded names that
                // timerUpdate_Tick looks up.
                initMonitorList();
            }
            
        }
        /// <summary>
        /// 隐藏/显示监控程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxShowWindow_CheckedChanged(object sender, EventArgs e)
        {
            // Only items with bHidden are touched. Each window is found by the title StartupPath,
            // a backslash and the item name, so D:\app with player.exe looks for D:\app\player.exe
            // exactly; only the first such window is shown or hidden.
            bool bState=checkBoxShowWindow.Checked;
            if (bState == true)
            {
                foreach (MonitorItem monitorItem in JRConfig.getInstance().monitorItemList)
                {
                    if (monitorItem.bHidden == true)
                    {
                        string strMonitorName=monitorItem.strMonitorName;
                        string strPath=System.Windows.Forms.Application.StartupPath+"\\"+strMonitorName;
                        int hwnd;
                        hwnd = FindWindow(null, strPath);
                        if (hwnd != 0)
                        {
                            ShowWindow((IntPtr)hwnd, 1); 
                        }
                    }
                }
            }
            else
            {
                foreach (MonitorItem monitorItem in JRConfig.getInstance().monitorItemList)
                {
                    if (monitorItem.bHidden == true)
                    {
                        string strMonitorName = monitorItem.strMonitorName;
                        
                        string strPath = System.Windows.Forms.Application.StartupPath + "\\" + strMonitorName;
                        int hwnd;
                        hwnd = FindWindow(null, strPath);
                        if (hwnd != 0)
                        {
                            ShowWindow((IntPtr)hwnd, 0); 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every close request is cancelled and turned into a minimize, which MainForm_SizeChanged
        /// turns into hiding to the tray; base.OnClosing is not called.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            this.ShowInTaskbar = false;     //窗体缩小时隐藏任务栏图标
            this.WindowState = FormWindowState.Minimized;
            e.Cancel = true;
        }
        /// <summary>
        /// 托盘退出菜单事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Exit_Click(object sender, EventArgs e)
        {
            strLogMessage = String.Format("点击“退出”菜单，手动发布停止监控命令！");
            RunLog.getInstance().writeLog(strLogMessage);
            // Same shutdown as btnExitMonitor_Click but with a wait of iMonitorTime only.
            monitorOperation.stop();

            Thread.Sleep(JRConfig.getInstance().iMonitorTime);

            notifyIconShell.Visible = false;
            this.Close();
            Dispose();
            Application.Exit();
            Environment.Exit(0);
        }

        private void ToolStripMenuItem_Hide_Click(object sender, EventArgs e)
        {
            // With the form hidden, the way back is the tray Show menu, a double click on the icon
            // or Alt+1.
            this.Hide();
            this.notifyIconShell.Visible = true;
        }
        
        private void ToolStripMenuItem_Show_Click(object sender, EventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.Activate();
        }

        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            // Only a minimize hides the form; restoring or resizing does nothing here.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Hide();
                this.notifyIconShell.Visible = true;  
            }
        }
        private void notifyIconShell_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;  //把窗体设置为正常大小，
            this.Activate();

        }

        private void InformBtn_Click(object sender, EventArgs e)
        {
            // Modeless, with a new window on each click.
            InformConfigForm informConfig = new InformConfigForm();
            informConfig.Show();
        }

        private void btnSysConfig_Click_1(object sender, EventArgs e)
        {

        }
       
      
       

        
    }
}
