/*
 * Reads the program's main settings file, VelriTro.cfg.xml beside the executable, into a single
 * shared JRConfig, and reads Config\index.xml to build one ItemConfig per module file it lists.
 * initData walks the root's children once, in file order, and matches element names ignoring case.
 * monitoritems builds MonitorItem entries, and hideshow and closemonitorplayer then flag entries
 * already in that list. readItemConfig is independent of initData and fills itemConfigList, which
 * ItemConfigForm turns into tabs. Both methods report failures with a message box and return
 * false.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using VelriTro.Data;

namespace VelriTro.Config
{
    /// <summary>
    /// Shared settings read from VelriTro.cfg.xml and the list of module files; one instance is
    /// created lazily and is not thread safe.
    /// </summary>
    class JRConfig
    {
        /// <summary>
        /// Created on the first call to getInstance; the fields below keep their values between
        /// calls, so every caller sees the same settings.
        /// </summary>
        private static JRConfig config=null;
        public int iCommserviceDelay=0;
        public int iMonitorTime=0;
        public bool bLocalMac=false;
        public ArrayList monitorItemList = new ArrayList();

        /// <summary>
        /// Starts at 10, and initData puts 10 back when the element parses to 0 or fails to parse.
        /// </summary>
        public int iSetForeground = 10;
        public string strPlayerName = "";
        public string strCloseMonitorPlayer = "";

        public ArrayList itemConfigList = new ArrayList();

        public JRConfig() { }

        public static JRConfig getInstance()
        {
            if (config == null)
            {
                config = new JRConfig();
            }
            return config;
        }

        /// <summary>
        /// Only monitorItemList is cleared here; a scalar setting whose element is absent from the
        /// file keeps its earlier value.
        /// </summary>
        public bool initData()
        {
            this.monitorItemList.Clear();
            string strFile = Application.StartupPath + "\\VelriTro.cfg.xml";
            if (!File.Exists(strFile))
            {
                MessageBox.Show("配置文件不存在！请检查后重试！");
                return false;
            }

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            try
            {
                doc.Load(strFile);
                XmlNodeList  childNodes = doc.DocumentElement.ChildNodes;
                foreach (XmlNode node in childNodes)
                {
                     if (node.Name.Equals("monitoritems", StringComparison.CurrentCultureIgnoreCase))
                     {
                         string strMonitorItem = node.InnerText;
                         // Text ending in '|', as SysConfigForm writes it, splits into an empty
                         // last piece, which the blank check skips.
                         string[] strMonitorItems = strMonitorItem.Split('|');
                         foreach (string strItem in strMonitorItems)
                         {
                             if (strItem.Trim() == "")
                                 continue;

                               MonitorItem item = new MonitorItem();
                               item.strMonitorName = strItem.Trim();
                               // The module name is the text before the first dot, so "a.b.exe"
                               // gives "a", and an item with no dot is its own module name.
                               item.strModuleName=item.strMonitorName.Split('.')[0];
                               item.bMonitor = true;
                               monitorItemList.Add(item);

                         }
                     }
                     else if (node.Name.Equals("commservicedelay", StringComparison.CurrentCultureIgnoreCase))
                     {
                         string strValue = node.InnerText;
                         // TryParse writes 0 when the text is not an integer, so a bad value gives
                         // a delay of 0 rather than keeping the old one.
                         Int32.TryParse(strValue, out this.iCommserviceDelay);
                     }
                     else if (node.Name.Equals("monitortime", StringComparison.CurrentCultureIgnoreCase))
                     {
                         string strValue = node.InnerText;
                         Int32.TryParse(strValue, out this.iMonitorTime);
                         // Zero, which is also what an unparsable value leaves, falls back to
                         // 1000; a negative number is kept.
                         if (iMonitorTime == 0)
                         {
                             iMonitorTime = 1000;
                         }
                     }
                     else if (node.Name.Equals("setforeground", StringComparison.CurrentCultureIgnoreCase))
                     {
                         string strValue = node.InnerText;
                         Int32.TryParse(strValue, out this.iSetForeground);
                         if (iSetForeground == 0) 
                         {
                             iSetForeground = 10;
                         }
                     }
                     else if (node.Name.Equals("localmac", StringComparison.CurrentCultureIgnoreCase))
                     {
                         string strValue = node.InnerText;
                         // Boolean.TryParse accepts only true or false in any case, with
                         // surrounding spaces; anything else leaves false.
                         Boolean.TryParse(strValue, out this.bLocalMac);
                     }
                     else if (node.Name.Equals("hideshow", StringComparison.CurrentCultureIgnoreCase))
                     {
                         string strMonitorItem = node.InnerText;
                         string[] strMonitorItems = strMonitorItem.Split('|');
                         foreach (string strItem in strMonitorItems)
                         {
                             if (strItem.Trim() == "")
                                 continue;
                             // Only items added by a monitoritems element earlier in the file can
                             // be marked; a name listed before monitoritems is read, or absent
                             // from it, is ignored.
                             foreach (MonitorItem item in monitorItemList)
                             {
                                 if (strItem.Trim().Equals(item.strMonitorName,StringComparison.CurrentCultureIgnoreCase))
                                 {
                                     item.bHidden = true;
                                 }
                             }
                         }
                     }
                     else if (node.Name.Equals("player", StringComparison.CurrentCultureIgnoreCase))
                     {
                         this.strPlayerName = node.InnerText.Trim();
                     }
                     else if (node.Name.Equals("closemonitorplayer", StringComparison.CurrentCultureIgnoreCase))
                     {
                         this.strCloseMonitorPlayer = node.InnerText.Trim();
                         // Turns off monitoring for the matching entry but leaves it in the list.
                         // The whole name is compared ignoring case, so "Player.exe" matches
                         // "player.exe".
                         foreach (MonitorItem item in monitorItemList)
                         {
                             if (this.strCloseMonitorPlayer.Equals(item.strMonitorName,StringComparison.CurrentCultureIgnoreCase))
                             {
                                 item.bMonitor = false;
                             }
                         }
                     }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("JRConfig.initData"+e.Message);
                return false ;
            }

            return true;
        }

        /// <summary>
        /// Each child of the index.xml root gives, through its trimmed inner text, a file name
        /// under Config. A file whose ItemConfig.initData returns false is left out, so the method
        /// still returns true when no module file loads.
        /// </summary>
        public bool readItemConfig()
        {
            this.itemConfigList.Clear();
            string strItemConfig = Application.StartupPath + "\\Config" + "\\index.xml";
            
            if (!File.Exists(strItemConfig))
            {
                MessageBox.Show("模块配置文件" + strItemConfig + "不存在！请检查后重试！");
                return false;
            }

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(strItemConfig);
                XmlNodeList childNodes = doc.DocumentElement.ChildNodes;
                foreach (XmlNode node in childNodes)
                {
                    string strFileName = node.InnerText.Trim();
                    ItemConfig config = new ItemConfig();
                    if (config.initData(strFileName))
                    {
                        this.itemConfigList.Add(config);
                    }
                }
            }
            catch (Exception)
            {
                // Only a failure loading index.xml itself lands here; errors inside a module file
                // are handled by ItemConfig.initData.
                MessageBox.Show("读取配置文件失败！请重试");
                return false;
            }
            return true;
        }
    }
}
