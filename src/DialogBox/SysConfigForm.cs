/*
 * Edits the monitored program list and two timing values, seeded from the shared JRConfig, and
 * writes them into VelriTro.cfg.xml. The form only changes the file; the in-memory JRConfig
 * settings stay as they were until JRConfig.initData runs again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VelriTro.DialogBox
{
    public partial class SysConfigForm : Form
    {
        /// <summary>
        /// Set only after a successful save, just before the form closes, so the opener can check
        /// it afterwards.
        /// </summary>
        public Boolean bSaveSuccess = false;

        public SysConfigForm()
        {
            InitializeComponent();
            btnAdd.Click += new EventHandler(this.btnAdd_Click);
            btnDelete.Click += new EventHandler(this.btnDelete_Click);
            btnSave.Click += new EventHandler(this.btnSave_Click);
            btnExit.Click += new EventHandler(this.btnExit_Click);
            initData();
        }

        private void initData()
        {
            int iNum = VelriTro.Config.JRConfig.getInstance().monitorItemList.Count;
            for (int i = 0; i < iNum; i++)
            {
                string strMonitorItem = VelriTro.Config.JRConfig.getInstance().monitorItemList[i].ToString();
                // Each row uses the same text as key and display text; btnSave_Click reads the key
                // back through item.Name.
                this.listViewMonitorItem.Items.Add(strMonitorItem, strMonitorItem, i);
            }
            this.textBoxCommDelay.Text = VelriTro.Config.JRConfig.getInstance().iCommserviceDelay.ToString();
            this.textBoxMonitorTime.Text = VelriTro.Config.JRConfig.getInstance().iMonitorTime.ToString();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();

            fd.InitialDirectory = Application.StartupPath;
            fd.Filter = "所有支持文件格式 (*.exe, *.bat)|*.exe;*.bat";
            fd.RestoreDirectory = true;

            if (fd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            
            string strFileName = fd.FileName;
            // Strips the startup folder and one separator so programs under it are stored
            // relative. With startup C:\app, C:\app\tools\a.exe becomes tools\a.exe, while a file
            // elsewhere keeps its full path.
            strFileName = strFileName.Replace(Application.StartupPath + System.IO.Path.DirectorySeparatorChar, "");
            this.listViewMonitorItem.Items.Add(strFileName, strFileName, this.listViewMonitorItem.Items.Count);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.listViewMonitorItem.SelectedItems.Count == 0) {
                return;
            }
            // Only the first selected row is removed.
            ListViewItem item = this.listViewMonitorItem.SelectedItems[0];
            if (item == null) { 
                return; 
            }
            this.listViewMonitorItem.Items.Remove(item);
        }

        /// <summary>
        /// Changes monitoritems, commservicedelay and monitortime in VelriTro.cfg.xml as it stands;
        /// every other element is kept.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Each name is followed by '|', so rows a.exe and b.bat give "a.exe|b.bat|", and an
            // empty list gives an empty string.
            string strMonitorItems = "";
            foreach (ListViewItem item in this.listViewMonitorItem.Items)
            {
                string strItem = item.Name;
                strMonitorItems = strMonitorItems + strItem + "|";
            }

            // Written as typed. When JRConfig.initData reads them back, non-numeric text becomes 0
            // for the delay and 1000 for the interval.
            string strCommDelay = this.textBoxCommDelay.Text;
            string strMonitorTime= this.textBoxMonitorTime.Text;

            string strFile = Application.StartupPath + "\\VelriTro.cfg.xml";

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            try
            {
                doc.Load(strFile);
                setElement(doc, "monitoritems", strMonitorItems);
                setElement(doc, "commservicedelay", strCommDelay);
                setElement(doc, "monitortime", strMonitorTime);
                doc.Save(strFile);
            }
            catch 
            {
                // A missing or malformed file, or a failed write, ends here; the form stays open
                // and bSaveSuccess stays false.
                MessageBox.Show("保存失败！");
                return;
            }

            MessageBox.Show("保存成功！");
            this.bSaveSuccess = true;
            this.Close();
        }

        /// <summary>
        /// An element the file lacks is put first, so monitoritems is read before the elements
        /// that act on its items.
        /// </summary>
        private void setElement(System.Xml.XmlDocument doc, string strName, string strValue)
        {
            // SelectSingleNode matches a direct child of the root by exact, case-sensitive name,
            // while JRConfig.initData ignores case when reading.
            System.Xml.XmlNode node = doc.DocumentElement.SelectSingleNode(strName);
            if (node == null)
            {
                node = doc.DocumentElement.PrependChild(doc.CreateElement(strName));
            }
            node.InnerText = strValue;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void listViewMonitorItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
    }
}
