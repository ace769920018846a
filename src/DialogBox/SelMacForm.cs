/*
 * Form that lists the MAC addresses of IP-enabled network adapters from WMI
 * Win32_NetworkAdapterConfiguration, with colons removed and duplicates dropped. Pressing OK
 * writes the chosen text as one line to LocalMac.conf in the program folder and closes the form;
 * an empty choice only shows a message.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Management;
using System.Collections;
using System.Text;

namespace VelriTro.DialogBox
{
    public class SelMacForm : Form
    {
        private System.ComponentModel.IContainer components;
        private ComboBox comboBoxMac;
        private Button btnOK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.comboBoxMac = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBoxMac
            // 
            this.comboBoxMac.FormattingEnabled = true;
            this.comboBoxMac.Location = new System.Drawing.Point(95, 36);
            this.comboBoxMac.Name = "comboBoxMac";
            this.comboBoxMac.Size = new System.Drawing.Size(121, 20);
            this.comboBoxMac.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(240, 98);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(74, 34);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // SelMacForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 154);
            this.ControlBox = false;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.comboBoxMac);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelMacForm";
            this.Text = "选择Mac码";
            this.ResumeLayout(false);
        }

        public SelMacForm()
        {
            InitializeComponent();
            btnOK.Click += new EventHandler(btnOK_Click);
            // Must run after InitializeComponent, because it fills comboBoxMac.
            initData(); // 初始化Mac码数据
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The combo box keeps its default editable style, so typed text is accepted as
                // well as a listed entry.
                string strMac = comboBoxMac.Text;
                if (!String.IsNullOrEmpty(strMac))
                {
                    string strLocalMacFile = Application.StartupPath + "\\LocalMac.conf";
                    // Passing false overwrites any earlier file, and ASCII encoding is used for
                    // the hexadecimal text.
                    StreamWriter sWriter = new StreamWriter(strLocalMacFile, false, Encoding.ASCII);
                    sWriter.AutoFlush = true;
                    sWriter.WriteLine(strMac);
                    sWriter.Flush();
                    sWriter.Close();
                    this.Close();
                }
                else
                {
                    MessageBox.Show("please select the mac from list");
                }
            }
            catch (Exception)
            {
                MessageBox.Show("fail to write the specified mac into file named LocalMac.cfg");
            }
        }

        private void initData()
        {
            try
            {
                string macString = "";
                ManagementClass macManager = new ManagementClass("Win32_NetworkAdapterConfiguration");  // 获取便携机的MAC地址
                ManagementObjectCollection macManagers = macManager.GetInstances();
                Hashtable hashMac = new Hashtable();
                foreach (ManagementObject mo in macManagers)
                {
                    // Adapters without IP enabled are skipped, so only adapters with IP enabled
                    // are listed.
                    if ((bool)mo["IPEnabled"])
                    {
                        macString = mo["MacAddress"].ToString();
                        // For example, "00:1A:2B:3C:4D:5E" becomes "001A2B3C4D5E", and that form
                        // is both the key for removing duplicates and the text shown.
                        macString = macString.Replace(":", "");
                        if (!hashMac.ContainsKey(macString))
                        {
                            hashMac.Add(macString, macString);
                        }
                    }
                }
                // Hashtable order is not defined, so the list can come out in a different order
                // from the adapters.
                foreach (DictionaryEntry entry in hashMac)
                {
                    comboBoxMac.Items.Add(entry.Value);
                }
            }
            catch
            {
            }
        }
    }
}
