/*
 * Runs a dialog that registers this machine in a layered device hierarchy and sends that record to
 * an FTP server. The constructor reads VelriTro.cfg.xml to prefill the layer and name boxes, asks
 * WMI for the local MAC and IP addresses to fill the combo boxes, and turns the XML files under
 * the config folder into list rows. Submitting with only the node box checked runs
 * NodeSubmitToCenter. It checks the MAC against LocalMac.conf, writes a timestamped file under
 * GroupPeer, reads the FTP settings, then uploads the file and deletes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace VelriTro.DialogBox
{
    public partial class InformConfigForm : Form
    {
        /// <summary>
        /// Holds the single instance that getInstance hands out. It is set only by getInstance and
        /// is never cleared in this class.
        /// </summary>
        private static InformConfigForm _informForm;
        /// <summary>
        /// Maps element names from VelriTro.cfg.xml to their inner text. LoadConfigXml fills it,
        /// and InitSelfData reads four of its keys.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> _configHash = new System.Collections.Generic.Dictionary<string, string>();
        private string _configPath = string.Empty;
        /// <summary>
        /// These lists serve as the DataSource of the IP and MAC combo boxes. One adapter can add
        /// several IPs but only one MAC, so index i in one list does not have to match index i in
        /// the other.
        /// </summary>
        private List<string> _localIP = new List<string>();
        private List<string> _localMac = new List<string>();
        /// <summary>
        /// Rows parsed from the config folder by LoadItemsIntoList and copied into listView1 by
        /// InitSelfData.
        /// </summary>
        private List<ListViewItems> _listViewItems = new List<ListViewItems>();
        /// <summary>
        /// Set by NodeSubmitToCenter from whichever pair of text boxes matches the checked box,
        /// then split on '&gt;' before writing.
        /// </summary>
        private string _submitLayerValue = string.Empty;
        private string _submitLayerName = string.Empty;
        /// <summary>
        /// Full path of the GroupPeer file for the current submission. GetXmlPath sets it, and
        /// WriteToXml and UploadToFtp both use it, so GetXmlPath has to run first.
        /// </summary>
        private string _strPeerPath = string.Empty;
        /// <summary>
        /// Filled by LoadFtpInfo from Commservice.cfg.xml and read by UploadToFtp. If the file
        /// lacks one of these elements, the field keeps its previous value.
        /// </summary>
        private string _ftpServerUrl = string.Empty;
        private string _ftpUsername = string.Empty;
        private string _ftpPassword = string.Empty;
        public InformConfigForm()
        {
            // Must come before InitSelfData, because InitSelfData writes into controls that only
            // exist once InitializeComponent has created them.
            InitializeComponent();
            InitSelfData();
        }

        /// <summary>
        /// 初始化系统数据
        /// </summary>
        public void InitSelfData()
        {
            // A failure at any step ends the whole method in the single catch. That covers a
            // missing file, a duplicate or missing config key, no network adapters, and a missing
            // config folder. Everything after the failing step is skipped and the same format
            // message is shown.
            try
            {
                _configPath = Application.StartupPath + "\\VelriTro.cfg.xml";
                // Add throws on a duplicate key, so this dictionary must be empty when the call is
                // made. That holds here because it runs once, from the constructor.
                LoadConfigXml(_configPath, ref _configHash);
                GetLocalMacAndIP();
                //load configured items into 信息部署
                this.txtMediaLayer.Text = this._configHash["layer"];
                this.textMediaName.Text = this._configHash["layerindividual"];
                this.textNodeLayer.Text = this._configHash["node"];
                this.textNodeName.Text = this._configHash["nodeindividual"];
                //load combobox items into local machine
                this.comboBoxIP.DataSource = this._localIP;
                this.comboBoxMac.DataSource = this._localMac;
                // Setting SelectedIndex to 0 throws if WMI returned no addresses. The empty list
                // then ends loading and shows the format message.
                this.comboBoxMac.SelectedIndex = 0;
                this.comboBoxIP.SelectedIndex = 0;
                this.textPort.Text = "8000";

                this.LoadItemsIntoList();
                //load items into list
                for (int i = 0; i < _listViewItems.Count; i++)
                {
                    string strItemName = this._listViewItems[i]._strLayerName;
                    string strRelation;
                    // LoadItemsIntoList joins a parent name and a child name with '>'. A name such
                    // as "A>B" therefore marks a nested node, and only those rows get ">" in the
                    // relation column.
                    if (strItemName.Contains(">"))
                    {
                        strRelation = ">";
                    }
                    else
                    {
                        strRelation = String.Empty;
                    }
                    string strIP = this._listViewItems[i]._stringIp;
                    string strMac = _listViewItems[i]._strMac;
                    string strPort = _listViewItems[i]._strPort;
                    // The cell order must match the column order set in the designer: layer name,
                    // relation, ip, mac, port.
                    this.listView1.Items.Add(new ListViewItem(new string[] { strItemName,strRelation,strIP,strMac,strPort }));
                }
            }
            catch (Exception)
            {
                MessageBox.Show("fail to load config file named VelriTro.cfg.xml as it's wrong format");
            }
        }
        /// <summary>
        /// get the form instance 
        /// </summary>
        /// <returns>InformConfigForm</returns>
        public static InformConfigForm getInstance()
        {
            // Creates the form lazily on the first call. Every later call returns that same
            // object.
            if (_informForm == null)
            {
                _informForm = new InformConfigForm();

            }
            return _informForm;
        }


        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void lblPORT_Click(object sender, EventArgs e)
        {

        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnInfoSubmit_Click(object sender, EventArgs e)
        {
            // Neither box checked means there is nothing to submit. The user is told and nothing
            // is written.
            if (!this.chkMedia.Checked && !this.chkNode.Checked)
            {
                MessageBox.Show("please select the type you want to submit");
                return;
            }
            //only submit to node
            if (this.chkNode.Checked && !this.chkMedia.Checked)
            {
                this.NodeSubmitToCenter();
            }
        }

        private void btnInfoCancel_Click(object sender, EventArgs e)
        {
            // The Close call below also ends the form that getInstance keeps in its static field.
            this.Close();
        }
        /// <summary>
        /// management the character related to xmlfile
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="hashCfg"></param>
        public void LoadConfigXml(string strPath, ref Dictionary<string, string> hashCfg)
        {
            // Expects a root element named config. If it is missing, SelectSingleNode returns null
            // and reading ChildNodes throws to the caller.
            XmlDocument xml = new XmlDocument();
            xml.Load(strPath);
            XmlNodeList ChildNodes = xml.SelectSingleNode("config").ChildNodes;
            //get each node to the dictionary
            foreach (XmlNode childNode in ChildNodes)
            {
                // Children with names other than these eleven are ignored. A name that appears
                // twice makes Add throw an ArgumentException.
                if (childNode.LocalName.Equals("layer"))
                {
                    hashCfg.Add("layer", childNode.InnerText);
                }
                else if (childNode.LocalName.Equals("layerindividual"))
                {
                    hashCfg.Add("layerindividual", childNode.InnerText);
                }
                else if (childNode.LocalName.Equals("node"))
                {
                    hashCfg.Add("node", childNode.InnerText);
                }
                else if (childNode.LocalName.Equals("nodeindividual"))
                {
                    hashCfg.Add("nodeindividual", childNode.InnerText);
                }
                else if (childNode.LocalName.Equals("monitoritems"))
                {
                    hashCfg.Add("monitoritems", childNode.InnerText);
                }
                else if (childNode.LocalName.Equals("hideshow"))
                {
                    hashCfg.Add("hideshow", childNode.InnerText);
                }
                else if (childNode.LocalName.Equals("macsearch"))
                {
                    hashCfg.Add("macsearch", childNode.InnerText);
                }
                else if (childNode.LocalName.Equals("grouppeertime"))
                {
                    hashCfg.Add("grouppeertime", childNode.InnerText);
                }
                else if (childNode.LocalName.Equals("updatetime"))
                {
                    hashCfg.Add("updatetime", childNode.InnerText);
                }
                else if (childNode.LocalName.Equals("commservicedelay"))
                {
                    hashCfg.Add("commservicedelay", childNode.InnerText);
                }
                else if (childNode.LocalName.Equals("monitortime"))
                {
                    hashCfg.Add("monitortime", childNode.InnerText);
                }
            }
        }
        /// <summary>
        /// get mac and ip address of the local machine
        /// </summary>
        public void GetLocalMacAndIP()
        {
            // Any WMI error is swallowed. The lists may then be empty or only partly filled, and
            // InitSelfData fails later when it selects index 0.
            try
            {
                string strLocalMac = string.Empty;
                //local IP and physical address
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    // Only adapters with IP enabled are used, which leaves out those without an IP
                    // configuration.
                    if ((bool)mo["IPEnabled"])
                    {
                        //get the local mac
                        strLocalMac = mo["MacAddress"].ToString();
                        // Colons are removed so the MAC matches the plain form used in file names
                        // and LocalMac.conf. For example, AA:BB:CC:DD:EE:FF becomes AABBCCDDEEFF.
                        strLocalMac = strLocalMac.Replace(":", "");
                        //get the local ip
                        String[] arrIP = (String[])mo["IpAddress"];
                        foreach (String strIP in arrIP)
                        {
                            this._localIP.Add(strIP);
                        }
                        this._localMac.Add(strLocalMac);
                    }
                }
            }
            catch
            {

            }

        }
        /// <summary>
        /// Each call appends to _listViewItems without clearing it, so it must run only once per
        /// form, as the constructor does.
        /// </summary>
        public void LoadItemsIntoList()
        {
            string strLocation = Application.StartupPath + "\\config";
            //load items into list
            foreach (string file in Directory.GetFiles(strLocation, "*.xml"))
            {
                XmlDocument xmlDOC = new XmlDocument();
                //load the configfile including name,level,mac,ip
                xmlDOC.Load(file);
                //Find the outmost node.
                XmlNode DeviceInfoNode = xmlDOC.SelectSingleNode("//deviceinfo");
                // Files without a deviceinfo element are skipped. Only the first deviceinfo in
                // document order is read.
                if (DeviceInfoNode != null)
                {
                    //find the nodes in device info node 
                    foreach (XmlElement DeviceNode in DeviceInfoNode.ChildNodes.OfType<XmlElement>())
                    {
                        // Only direct node children of deviceinfo are looked at. Any other element
                        // at that level is ignored.
                        if (DeviceNode.LocalName.Equals("node"))
                        {
                            //find out whether theres node child node
                            bool hasChildNode = false;
                            foreach (XmlElement node in DeviceNode.ChildNodes.OfType<XmlElement>())
                            {
                                if (node.LocalName.Equals("node"))
                                {
                                    hasChildNode = true;
                                }
                            }
                            // A node with no child node elements becomes one row from its own
                            // name, mac, ip and Port.
                            if (!hasChildNode)
                            {
                                ListViewItems itemList = new ListViewItems();
                                foreach (XmlElement node in DeviceNode.ChildNodes.OfType<XmlElement>())
                                {
                                    if (node.LocalName.Equals("name"))
                                    {
                                        itemList._strLayerName = node.InnerText;
                                    }
                                    else if (node.LocalName.Equals("mac"))
                                    {
                                        itemList._strMac = node.InnerText;
                                    }
                                    else if (node.LocalName.Equals("ip"))
                                    {
                                        itemList._stringIp = node.InnerText;
                                    }
                                    else if (node.LocalName.Equals("Port"))
                                    {
                                        // The element-name match is case-sensitive, so only an
                                        // element spelled exactly "Port" fills the port cell.
                                        itemList._strPort = node.InnerText;
                                    }
                                }
                                this._listViewItems.Add(itemList);
                            }
                            else
                            {
                                // A node that has child nodes produces no row of its own. Each
                                // child becomes a row named parent>child. For example, parent
                                // "East" and child "N1" give "East>N1". Only one level of nesting
                                // is read.
                                string strFatherName = string.Empty;
                                //after meets the condition 
                                foreach (XmlElement node in DeviceNode.ChildNodes.OfType<XmlElement>())
                                {
                                    if (node.LocalName.Equals("name"))
                                    {
                                        // If the parent has several name elements, the last one
                                        // wins. If it has none, the prefix is empty and rows read
                                        // ">child".
                                        strFatherName = node.InnerText;
                                    }
                                }
                                foreach (XmlElement node in DeviceNode.ChildNodes.OfType<XmlElement>())
                                {
                                    if (node.LocalName.Equals("node"))
                                    {
                                        ListViewItems itemList = new ListViewItems();
                                        foreach (XmlElement childNode in node.ChildNodes.OfType<XmlElement>())
                                        {
                                            if (childNode.LocalName.Equals("name"))
                                            {
                                                itemList._strLayerName = strFatherName + ">" + childNode.InnerText;
                                            }
                                            else if (childNode.LocalName.Equals("mac"))
                                            {
                                                itemList._strMac = childNode.InnerText;
                                            }
                                            else if (childNode.LocalName.Equals("ip"))
                                            {
                                                itemList._stringIp = childNode.InnerText;
                                            }
                                            else if (childNode.LocalName.Equals("Port"))
                                            {
                                                itemList._strPort = childNode.InnerText;
                                            }
                                        }
                                        //create a new list view items
                                        this._listViewItems.Add(itemList);
                                    }
                                }
                            }

                        }
                    }
                }

            }
        }
        /// <summary>
        /// judge whether mac exist in file LocalMac.conf
        /// </summary>
        /// <returns></returns>
        public bool JudgeMac()
        {
            // If LocalMac.conf cannot be read, this stays empty. The comparison below then differs
            // from any selected MAC, so the user is asked whether to save.
            string macAddress = string.Empty;
            //读取指定文件里面存放的Mac字符
            try
            {
                using (StreamReader sr = new StreamReader(Application.StartupPath + "\\LocalMac.conf"))
                {
                    // Trimming drops a trailing newline or spaces, so a file with a line break
                    // still matches the combo box text.
                    macAddress = sr.ReadToEnd().Trim();
                }
            }
            catch (Exception)
            {
                MessageBox.Show("fail to read file named LocalMac.conf ,please check carefully");
            }
            //fail to get the mac at the beginning ,need to change then reset the value
            if (this.comboBoxMac.Text != macAddress)
            {
                // Yes saves the current selection as the new reference MAC and lets submission go
                // on. No stops the submission.
                if (MessageBox.Show("当前选择的Mac码与初次部署选择的Mac码不同！是否保存？", "mac提示", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (!File.Exists(Application.StartupPath + "\\LocalMac.conf"))
                    {
                        // Dispose releases the handle that File.Create opened, before the
                        // StreamWriter opens the same path.
                        File.Create(Application.StartupPath + "\\LocalMac.conf").Dispose();
                    }
                    using (StreamWriter sw = new StreamWriter(Application.StartupPath + "\\LocalMac.conf"))
                    {
                        // Overwrites the file with the combo box text, which GetLocalMacAndIP
                        // stored without colons.
                        sw.Write(this.comboBoxMac.Text);
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }


        public void SubMitToSelf()
        {

        }
        public void SubmitToGroup()
        {

        }
        /// <summary>
        /// submit from node to center
        /// </summary>
        public void NodeSubmitToCenter()
        {
            //write to 组文件夹下面的文件
            string path = string.Empty;
            // The MAC is confirmed first. Declining the prompt stops the method before any file is
            // written or uploaded.
            if (!this.JudgeMac())
            {
                MessageBox.Show("提交失败");
                return;
            }
            //get the submittted items according to the checkbox selected
            if (chkMedia.Checked)
            {
                this._submitLayerValue = this.txtMediaLayer.Text;
                this._submitLayerName = this.textMediaName.Text;
            }
            else if (chkNode.Checked)
            {
                this._submitLayerValue = this.textNodeLayer.Text;
                this._submitLayerName = this.textNodeName.Text;
            }
            //get the relevant info
            try
            {
                string strLevel = string.Empty;
                string strName = string.Empty;
                // Only the segment after the first '>' is kept. "A>B" gives "B", "A>B>C" also
                // gives "B", and a value without '>' is used as it is.
                if (_submitLayerValue.Contains('>'))
                {
                    strLevel = this._submitLayerValue.Split('>')[1];
                }
                else
                {
                    strLevel = this._submitLayerValue;
                }
                if (_submitLayerName.Contains('>'))
                {
                    strName = this._submitLayerName.Split('>')[1];
                }
                else
                {
                    strName = this._submitLayerName;
                }
                string strIp = this.comboBoxIP.Text;
                string strMac = this.comboBoxMac.Text;
                string strPort = this.textPort.Text;
                //get the path according to setting the time
                GetXmlPath(ref path);
                // Writing fails if the GroupPeer folder does not exist. The catch below then
                // reports it and nothing is uploaded.
                this.WriteToXml(this._strPeerPath, strLevel, strName, strIp, strMac, strPort);
            }
            catch (Exception)
            {
                MessageBox.Show("fails to submit as something wrong with items");
                return;
            }
            try
            {
                // A missing Commservice.cfg.xml or a missing FTPInfo element throws here. The
                // submission stops, and the file just written is left in GroupPeer.
                LoadFtpInfo();
            }
            catch (Exception)
            {
                MessageBox.Show("There is something wrong with config file named Commservice.cfg.xml");
                return;
            }
            //将路径下面的文件上传
            UploadToFtp(this._strPeerPath);
        }
        /// <summary>
        /// Get the Path address  
        /// </summary>
        /// <param name="path">the absolute path and file name</param>
        public void GetXmlPath(ref string path)
        {
            path = Application.StartupPath;
            string strMac = this.comboBoxMac.Text;
            string month;
            string date;
            string hour;
            string minute;
            string second;
            // Each part is padded to two digits so the stamp always has 14 digits, year then
            // month, day, hour, minute and second. Month 3 becomes "03", and December stays "12".
            if (DateTime.Now.Month < 10)
            {
                month = "0" + DateTime.Now.Month;
            }
            else
            {
                month = DateTime.Now.Month.ToString();
            }
            if (DateTime.Now.Day < 10)
            {
                date = "0" + DateTime.Now.Day;
            }
            else
            {
                date = DateTime.Now.Day.ToString();
            }
            if (DateTime.Now.Hour < 10)
            {
                hour = "0" + DateTime.Now.Hour;
            }
            else
            {
                hour = DateTime.Now.Hour.ToString();
            }
            if (DateTime.Now.Minute < 10)
            {
                minute = "0" + DateTime.Now.Minute;
            }
            else
            {
                minute = DateTime.Now.Minute.ToString();
            }
            if (DateTime.Now.Second < 10)
            {
                second = "0" + DateTime.Now.Second;
            }
            else
            {
                second = DateTime.Now.Second.ToString();
            }
            // Year is an int and month is a string, so + joins the parts as text and does not add
            // them as numbers.
            string strTime = DateTime.Now.Year + month + date + hour + minute + second;
            // The file name is the MAC without colons, an underscore and the stamp. Two
            // submissions within the same second produce the same name, and the later one replaces
            // the earlier file.
            path = path + "\\GroupPeer\\" + strMac + "_" + strTime + ".xml";
            this._strPeerPath = path;
        }
        /// <summary>
        /// add elements to the xml file
        /// </summary>
        /// <param name="path"></param>
        /// <param name="level"></param>
        /// <param name="name"></param>
        /// <param name="ip"></param>
        /// <param name="mac"></param>
        /// <param name="port"></param>
        public void WriteToXml(string path, string level, string name, string ip, string mac, string port)
        {
            // This creates or replaces the file at path. The folder must already exist.
            XmlTextWriter xmlWt = new XmlTextWriter(path, Encoding.UTF8);
            xmlWt.Formatting = Formatting.Indented;
            xmlWt.Indentation = 4;
            xmlWt.WriteStartDocument();
            // The root is named deviceinfo and holds a node element, the same layout
            // LoadItemsIntoList reads. Here, though, level is written instead of a nested name
            // hierarchy.
            xmlWt.WriteStartElement("deviceinfo");//outmost

            xmlWt.WriteStartElement("node");
            xmlWt.WriteStartElement("level");
            xmlWt.WriteString(level);
            xmlWt.WriteEndElement();
            xmlWt.WriteStartElement("name");
            xmlWt.WriteString(name);
            xmlWt.WriteEndElement();
            xmlWt.WriteStartElement("mac");
            xmlWt.WriteString(mac);
            xmlWt.WriteEndElement();
            xmlWt.WriteStartElement("ip");
            xmlWt.WriteString(ip);
            xmlWt.WriteEndElement();
            xmlWt.WriteStartElement("port");
            xmlWt.WriteString(port);
            xmlWt.WriteEndElement();

            xmlWt.Flush();
            // Close also writes the end tags for the node and deviceinfo elements that are still
            // open, so the file ends up well-formed.
            xmlWt.Close();
        }

        private void InformConfigForm_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Load ftp service inforamtio
        /// </summary>
        public void LoadFtpInfo()
        {
            // This lives in the config folder, so LoadItemsIntoList also parses it. It is skipped
            // there only if it has no deviceinfo element.
            string configPath = Application.StartupPath + "\\config\\Commservice.cfg.xml";
            //load items into list
            XmlDocument xmlDOC = new XmlDocument();
            //load the configfile including multipoint ftp file url
            xmlDOC.Load(configPath);
            //Find the outmost node.
            XmlNode FtpInfoNode = xmlDOC.SelectSingleNode("//FTPInfo");
            //find the nodes in the FTPInfo node 
            foreach (XmlNode ChildNode in FtpInfoNode.ChildNodes)
            {
                // The inner try covers only name checks and string assignments. Errors in loading
                // or finding the node are not caught here.
                try
                {
                    if (ChildNode.LocalName.Equals("Server"))
                    {
                        _ftpServerUrl = ChildNode.InnerText;
                    }
                    else if (ChildNode.LocalName.Equals("User"))
                    {
                        _ftpUsername = ChildNode.InnerText;
                    }
                    else if (ChildNode.LocalName.Equals("Password"))
                    {
                        _ftpPassword = ChildNode.InnerText;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("There is something wrong with config file named Application.cfg.xml");
                }
            }
        }
        public void UploadToFtp(string filename)
        {
            string FTPhost = this._ftpServerUrl;
            FileInfo fi = new FileInfo(filename);
            try
            {
                // The target URI is the server value, then "/Grouppeer/", then the local file
                // name. The Uri constructor throws on a malformed server value, which the outer
                // catch reports.
                FtpWebRequest ftpRequest = (FtpWebRequest)FtpWebRequest.Create(new Uri(FTPhost + "/Grouppeer/" + fi.Name));
                ftpRequest.Credentials =
                    new NetworkCredential(this._ftpUsername,
                                                this._ftpPassword);
                // KeepAlive false closes the control connection once this single upload is done.
                ftpRequest.KeepAlive = false;
                ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
                ftpRequest.UseBinary = true;
                // The size is taken from FileInfo when the request is built, so the file must not
                // change between then and the copy below.
                ftpRequest.ContentLength = fi.Length;
                //读取的Buffer大小
                int buffLength = 2048;
                byte[] buff = new byte[buffLength];
                int contentLen;


                //读取源文件内容
                FileStream fs = fi.OpenRead();

                try
                {
                    //获取WebRequest.GetRequestStream 方法中的内容作为要写入的 Stream
                    Stream strm = ftpRequest.GetRequestStream();

                    //从文件中读取部分内容
                    contentLen = fs.Read(buff, 0, buffLength);
                    //循环写入文件内容直到读取完毕
                    while (contentLen != 0)
                    {
                        strm.Write(buff, 0, contentLen);
                        contentLen = fs.Read(buff, 0, buffLength);
                    }

                    // Closing the request stream finishes the upload. The file is closed before
                    // the delete below, because an open handle would block deletion.
                    strm.Close();
                    fs.Close();
                    MessageBox.Show("succeed to upload grouppeer file");
                    // The local file is deleted only after the whole stream has been written and
                    // closed. If the inner block fails, the file stays in GroupPeer.
                    File.Delete(filename);
                }
                catch (Exception)
                {
                    // The local file is closed but kept, so a failed upload leaves it in
                    // GroupPeer.
                    fs.Close();
                    MessageBox.Show("fail to connect ftp server");
                }
            }
            catch (Exception)
            {
                // Reached when building the request or opening the local file fails, before any
                // data is sent.
                MessageBox.Show("fail to connect ftp server");
            }
        }
    }
}
