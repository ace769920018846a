namespace VelriTro.DialogBox
{
    partial class InformConfigForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.textNodeName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textNodeLayer = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textMediaName = new System.Windows.Forms.TextBox();
            this.lblName1 = new System.Windows.Forms.Label();
            this.txtMediaLayer = new System.Windows.Forms.TextBox();
            this.lblMedia1 = new System.Windows.Forms.Label();
            this.chkNode = new System.Windows.Forms.CheckBox();
            this.chkMedia = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textPort = new System.Windows.Forms.TextBox();
            this.comboBoxIP = new System.Windows.Forms.ComboBox();
            this.comboBoxMac = new System.Windows.Forms.ComboBox();
            this.lblPORT = new System.Windows.Forms.Label();
            this.lblIP = new System.Windows.Forms.Label();
            this.lblMAC = new System.Windows.Forms.Label();
            this.btnInfoSubmit = new System.Windows.Forms.Button();
            this.btnInfoCancel = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.listLayerName = new System.Windows.Forms.ColumnHeader();
            this.layerRelation = new System.Windows.Forms.ColumnHeader();
            this.listIP = new System.Windows.Forms.ColumnHeader();
            this.listMac = new System.Windows.Forms.ColumnHeader();
            this.listPort = new System.Windows.Forms.ColumnHeader();
            this.PanelLocalMachine = new System.Windows.Forms.Panel();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.PanelLocalMachine.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.textNodeName);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.textNodeLayer);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.textMediaName);
            this.panel2.Controls.Add(this.lblName1);
            this.panel2.Controls.Add(this.txtMediaLayer);
            this.panel2.Controls.Add(this.lblMedia1);
            this.panel2.Controls.Add(this.chkNode);
            this.panel2.Controls.Add(this.chkMedia);
            this.panel2.Location = new System.Drawing.Point(3, 119);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(176, 211);
            this.panel2.TabIndex = 1;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // textNodeName
            // 
            this.textNodeName.Location = new System.Drawing.Point(55, 167);
            this.textNodeName.Name = "textNodeName";
            this.textNodeName.Size = new System.Drawing.Size(100, 21);
            this.textNodeName.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 176);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "名称";
            // 
            // textNodeLayer
            // 
            this.textNodeLayer.Location = new System.Drawing.Point(55, 136);
            this.textNodeLayer.Name = "textNodeLayer";
            this.textNodeLayer.Size = new System.Drawing.Size(100, 21);
            this.textNodeLayer.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 145);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "层次";
            // 
            // textMediaName
            // 
            this.textMediaName.Location = new System.Drawing.Point(55, 56);
            this.textMediaName.Name = "textMediaName";
            this.textMediaName.Size = new System.Drawing.Size(100, 21);
            this.textMediaName.TabIndex = 5;
            // 
            // lblName1
            // 
            this.lblName1.AutoSize = true;
            this.lblName1.Location = new System.Drawing.Point(3, 59);
            this.lblName1.Name = "lblName1";
            this.lblName1.Size = new System.Drawing.Size(29, 12);
            this.lblName1.TabIndex = 4;
            this.lblName1.Text = "名称";
            // 
            // txtMediaLayer
            // 
            this.txtMediaLayer.Location = new System.Drawing.Point(55, 27);
            this.txtMediaLayer.Name = "txtMediaLayer";
            this.txtMediaLayer.Size = new System.Drawing.Size(100, 21);
            this.txtMediaLayer.TabIndex = 3;
            // 
            // lblMedia1
            // 
            this.lblMedia1.AutoSize = true;
            this.lblMedia1.Location = new System.Drawing.Point(7, 27);
            this.lblMedia1.Name = "lblMedia1";
            this.lblMedia1.Size = new System.Drawing.Size(29, 12);
            this.lblMedia1.TabIndex = 2;
            this.lblMedia1.Text = "层次";
            // 
            // chkNode
            // 
            this.chkNode.AutoSize = true;
            this.chkNode.Location = new System.Drawing.Point(7, 109);
            this.chkNode.Name = "chkNode";
            this.chkNode.Size = new System.Drawing.Size(48, 16);
            this.chkNode.TabIndex = 1;
            this.chkNode.Text = "节点";
            this.chkNode.UseVisualStyleBackColor = true;
            // 
            // chkMedia
            // 
            this.chkMedia.AutoSize = true;
            this.chkMedia.Location = new System.Drawing.Point(7, 4);
            this.chkMedia.Name = "chkMedia";
            this.chkMedia.Size = new System.Drawing.Size(60, 16);
            this.chkMedia.TabIndex = 0;
            this.chkMedia.Text = "中间层";
            this.chkMedia.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textPort);
            this.panel1.Controls.Add(this.comboBoxIP);
            this.panel1.Controls.Add(this.comboBoxMac);
            this.panel1.Controls.Add(this.lblPORT);
            this.panel1.Controls.Add(this.lblIP);
            this.panel1.Controls.Add(this.lblMAC);
            this.panel1.Location = new System.Drawing.Point(4, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(175, 110);
            this.panel1.TabIndex = 0;
            // 
            // textPort
            // 
            this.textPort.Location = new System.Drawing.Point(51, 59);
            this.textPort.Name = "textPort";
            this.textPort.Size = new System.Drawing.Size(111, 21);
            this.textPort.TabIndex = 4;
            this.textPort.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // comboBoxIP
            // 
            this.comboBoxIP.FormattingEnabled = true;
            this.comboBoxIP.Location = new System.Drawing.Point(51, 32);
            this.comboBoxIP.Name = "comboBoxIP";
            this.comboBoxIP.Size = new System.Drawing.Size(111, 20);
            this.comboBoxIP.TabIndex = 3;
            // 
            // comboBoxMac
            // 
            this.comboBoxMac.FormattingEnabled = true;
            this.comboBoxMac.Location = new System.Drawing.Point(51, 4);
            this.comboBoxMac.Name = "comboBoxMac";
            this.comboBoxMac.Size = new System.Drawing.Size(111, 20);
            this.comboBoxMac.TabIndex = 0;
            // 
            // lblPORT
            // 
            this.lblPORT.AutoSize = true;
            this.lblPORT.Location = new System.Drawing.Point(8, 69);
            this.lblPORT.Name = "lblPORT";
            this.lblPORT.Size = new System.Drawing.Size(29, 12);
            this.lblPORT.TabIndex = 2;
            this.lblPORT.Text = "PORT";
            this.lblPORT.Click += new System.EventHandler(this.lblPORT_Click);
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Location = new System.Drawing.Point(6, 32);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(17, 12);
            this.lblIP.TabIndex = 1;
            this.lblIP.Text = "IP";
            // 
            // lblMAC
            // 
            this.lblMAC.AutoSize = true;
            this.lblMAC.Location = new System.Drawing.Point(4, 4);
            this.lblMAC.Name = "lblMAC";
            this.lblMAC.Size = new System.Drawing.Size(23, 12);
            this.lblMAC.TabIndex = 0;
            this.lblMAC.Text = "MAC";
            // 
            // btnInfoSubmit
            // 
            this.btnInfoSubmit.Location = new System.Drawing.Point(238, 312);
            this.btnInfoSubmit.Name = "btnInfoSubmit";
            this.btnInfoSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnInfoSubmit.TabIndex = 1;
            this.btnInfoSubmit.Text = "提 交";
            this.btnInfoSubmit.UseVisualStyleBackColor = true;
            this.btnInfoSubmit.Click += new System.EventHandler(this.btnInfoSubmit_Click);
            // 
            // btnInfoCancel
            // 
            this.btnInfoCancel.Location = new System.Drawing.Point(352, 312);
            this.btnInfoCancel.Name = "btnInfoCancel";
            this.btnInfoCancel.Size = new System.Drawing.Size(75, 23);
            this.btnInfoCancel.TabIndex = 2;
            this.btnInfoCancel.Text = "取 消";
            this.btnInfoCancel.UseVisualStyleBackColor = true;
            this.btnInfoCancel.Click += new System.EventHandler(this.btnInfoCancel_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.listLayerName,
            this.layerRelation,
            this.listIP,
            this.listMac,
            this.listPort});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(198, 12);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(394, 291);
            this.listView1.TabIndex = 3;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // listLayerName
            // 
            this.listLayerName.Text = "层级名称";
            this.listLayerName.Width = 115;
            // 
            // layerRelation
            // 
            this.layerRelation.Text = "层级关系";
            this.layerRelation.Width = 115;
            // 
            // listIP
            // 
            this.listIP.Text = "ip";
            this.listIP.Width = 100;
            // 
            // listMac
            // 
            this.listMac.Text = "mac";
            this.listMac.Width = 95;
            // 
            // listPort
            // 
            this.listPort.Text = "port";
            this.listPort.Width = 70;
            // 
            // PanelLocalMachine
            // 
            this.PanelLocalMachine.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PanelLocalMachine.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.PanelLocalMachine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelLocalMachine.Controls.Add(this.panel2);
            this.PanelLocalMachine.Controls.Add(this.panel1);
            this.PanelLocalMachine.Location = new System.Drawing.Point(12, 3);
            this.PanelLocalMachine.Name = "PanelLocalMachine";
            this.PanelLocalMachine.Size = new System.Drawing.Size(180, 332);
            this.PanelLocalMachine.TabIndex = 0;
            // 
            // InformConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(591, 369);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.btnInfoCancel);
            this.Controls.Add(this.btnInfoSubmit);
            this.Controls.Add(this.PanelLocalMachine);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InformConfigForm";
            this.Text = "信息部署";
            this.Load += new System.EventHandler(this.InformConfigForm_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.PanelLocalMachine.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox comboBoxIP;
        private System.Windows.Forms.ComboBox comboBoxMac;
        private System.Windows.Forms.Label lblPORT;
        private System.Windows.Forms.Label lblIP;
        private System.Windows.Forms.Label lblMAC;
        private System.Windows.Forms.CheckBox chkNode;
        private System.Windows.Forms.CheckBox chkMedia;
        private System.Windows.Forms.TextBox textPort;
        private System.Windows.Forms.TextBox textNodeName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textNodeLayer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textMediaName;
        private System.Windows.Forms.Label lblName1;
        private System.Windows.Forms.TextBox txtMediaLayer;
        private System.Windows.Forms.Label lblMedia1;
        private System.Windows.Forms.Button btnInfoSubmit;
        private System.Windows.Forms.Button btnInfoCancel;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader listLayerName;
        private System.Windows.Forms.ColumnHeader layerRelation;
        private System.Windows.Forms.ColumnHeader listIP;
        private System.Windows.Forms.ColumnHeader listMac;
        private System.Windows.Forms.ColumnHeader listPort;
        private System.Windows.Forms.Panel PanelLocalMachine;
    }
}
