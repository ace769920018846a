/*
 * Shows one tab per module file listed in Config\index.xml and saves every tab back to its file.
 */
using System;
using System.Windows.Forms;
using VelriTro.Config;

namespace VelriTro
{
    public partial class ItemConfigForm : Form
    {
        public ItemConfigForm()
        {
            InitializeComponent();

            // When index.xml cannot be read, readItemConfig has already shown a message and the
            // form opens with no tabs.
            this.initTabControl();

            btnSave.Click += new EventHandler(this.btnSave_Click);
            btnClose.Click += new EventHandler(this.btnClose_Click);
        }

        private bool initTabControl()
        {
            if (!JRConfig.getInstance().readItemConfig())
                return false;

            foreach (ItemConfig config in JRConfig.getInstance().itemConfigList)
            {
                TabPage page = new TabPage(config.strFileShowName);
                VelriTro.Controls.ItemConfigControl control = new VelriTro.Controls.ItemConfigControl(config);
                page.Controls.Add(control);
                tabControlConfig.TabPages.Add(page);
            }
            return true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            bool bSuccess = true;
            foreach (TabPage page in tabControlConfig.TabPages)
            {
                // Controls[0] is the ItemConfigControl that initTabControl put on the page. A
                // failed tab shows its own message and the loop goes on with the rest, so the
                // success message appears only when every tab saved.
                if (!((VelriTro.Controls.ItemConfigControl)page.Controls[0]).saveFile())
                {
                    MessageBox.Show("保存失败！请检查后重试");
                    bSuccess = false;
                }
            }
            if (bSuccess)
                MessageBox.Show("保存成功！");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
