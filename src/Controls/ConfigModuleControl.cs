/*
 * Shows one module heading in the module settings page and holds the module's tag, show name and
 * type, which ItemConfigControl.saveFile reads back to rebuild the module element.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace VelriTro.Controls
{
    public partial class ConfigModuleControl : UserControl
    {
        public string strTagName = "";
        public string strShowName = "";
        public string strType = "";

        public ConfigModuleControl(VelriTro.Data.ConfigModule configModule)
        {
            InitializeComponent();
            this.strTagName = configModule.strTagName;
            this.strShowName = configModule.strShowName;
            this.strType = configModule.strType;
            this.labelShowName.Text = this.strShowName;
        }

        private void ConfigModuleControl_Load(object sender, EventArgs e)
        {
          
        }
    }
}
