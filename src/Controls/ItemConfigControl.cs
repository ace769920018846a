/*
 * Lays out one module file as a single-column table of rows and writes those rows back to the same
 * file. For each module in the ItemConfig, initData adds a ConfigModuleControl heading row
 * followed by one ConfigModuleTextControl row per child. saveFile walks the table's controls in
 * that same order to rebuild the XML tree.
 */
using System.Windows.Forms;
using VelriTro.Config;
using System.Xml;

namespace VelriTro.Controls
{
    public partial class ItemConfigControl : UserControl
    {
        /// <summary>
        /// Created with the control and filled once by the constructor; saveFile depends on its
        /// Controls holding exactly the rows that initData added.
        /// </summary>
        TableLayoutPanel tableLayoutPanelConfig = new TableLayoutPanel();
        private string strFileName = "";
        private string strFileShowName = "";
        private string strFileTagName = "";

        public ItemConfigControl(VelriTro.Config.ItemConfig itemConfig)
        {
            InitializeComponent();
            tableLayoutPanelConfig.AutoScroll = true;

            this.initData(itemConfig);
        }

        private void initData(VelriTro.Config.ItemConfig itemConfig)
        {
            this.strFileName = itemConfig.strFileName;
            this.strFileTagName = itemConfig.strFileTagName;
            this.strFileShowName = itemConfig.strFileShowName;

            this.Controls.Add(tableLayoutPanelConfig);
            tableLayoutPanelConfig.Dock = DockStyle.Fill;

            int iNum = 0;
            tableLayoutPanelConfig.Height = 600;
            tableLayoutPanelConfig.RowCount = 30;
            tableLayoutPanelConfig.ColumnCount = 1;

            foreach (VelriTro.Data.ConfigModule module in itemConfig.moduleList)
            {
                ConfigModuleControl configModuleControl = new ConfigModuleControl(module);
                // iNum counts rows across all modules, so a file with two modules of three
                // children each fills rows 0 to 7, with heading rows at 0 and 4.
                this.tableLayoutPanelConfig.Controls.Add(configModuleControl,0,iNum++);
                configModuleControl.Dock = DockStyle.Fill;

                foreach (VelriTro.Data.ConfigModule child in module.childList)
                {
                    ConfigModuleTextControl configModuleTextControl = new ConfigModuleTextControl(child);
                    this.tableLayoutPanelConfig.Controls.Add(configModuleTextControl,0,iNum ++);
                    configModuleTextControl.Dock = DockStyle.Fill;
                }
            }
        }

        /// <summary>
        /// Overwrites the file with a new document, so the root keeps only its showname attribute
        /// and each element keeps only showname and type; anything not shown as a row is dropped.
        /// Returns false only when writing fails.
        /// </summary>
        public bool saveFile() {
            string strFile = Application.StartupPath + "\\Config\\"+strFileName;
            XmlDocument doc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.AppendChild(xmldecl);

            XmlElement root = doc.CreateElement(strFileTagName);
            root.SetAttribute("showname",this.strFileShowName);
            doc.AppendChild(root);

            XmlElement configItem = doc.CreateElement(strFileTagName);

            // Each heading row starts a new element under the root, and each text row after it is
            // appended to that most recent element. This holds because the controls enumerate in
            // the order they were added.
            foreach (Control control in this.tableLayoutPanelConfig.Controls)
            {
                if (control is ConfigModuleControl)
                {
                    string strTagName = ((ConfigModuleControl)control).strTagName;
                    string strShowName = ((ConfigModuleControl)control).strShowName;
                    string strType = ((ConfigModuleControl)control).strType;
                    
                    configItem = doc.CreateElement(strTagName);
                    configItem.SetAttribute("showname",strShowName);
                    configItem.SetAttribute("type",strType);
                    root.AppendChild(configItem);
                }

                if (control is ConfigModuleTextControl)
                {
                    string strTagName = ((ConfigModuleTextControl)control).strTagName;
                    string strShowName = ((ConfigModuleTextControl)control).strShowName;
                    string strType = ((ConfigModuleTextControl)control).strType;
                    // The value is whatever the text control's getValue returns at save time.
                    string strValue = ((ConfigModuleTextControl)control).getValue();

                    XmlElement item = doc.CreateElement(strTagName);
                    item.SetAttribute("showname", strShowName);
                    item.SetAttribute("type", strType);
                    item.InnerText = strValue;

                    configItem.AppendChild(item);
                }
            }
            try
            {
                doc.Save(strFile);
            }
            catch 
            {
                return false;
            }

            return true; 
        }
    }
}
