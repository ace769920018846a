namespace VelriTro.DialogBox
{
    partial class SysConfigForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView listViewMonitorItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ColumnHeader columnHeaderItemName;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxCommDelay;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxMonitorTime;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnExit;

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
            this.listViewMonitorItem = new System.Windows.Forms.ListView();
            this.columnHeaderItemName = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxCommDelay = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxMonitorTime = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewMonitorItem
            // 
            this.listViewMonitorItem.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderItemName});
            this.listViewMonitorItem.GridLines = true;
            this.listViewMonitorItem.Location = new System.Drawing.Point(12, 31);
            this.listViewMonitorItem.Name = "listViewMonitorItem";
            this.listViewMonitorItem.Size = new System.Drawing.Size(266, 157);
            this.listViewMonitorItem.TabIndex = 0;
            this.listViewMonitorItem.UseCompatibleStateImageBehavior = false;
            this.listViewMonitorItem.View = System.Windows.Forms.View.Details;
            this.listViewMonitorItem.SelectedIndexChanged += new System.EventHandler(this.listViewMonitorItem_SelectedIndexChanged);
            // 
            // columnHeaderItemName
            // 
            this.columnHeaderItemName.Text = "监控模块";
            this.columnHeaderItemName.Width = 262;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "监控进程";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(284, 51);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(62, 30);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(284, 93);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(62, 30);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 218);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "通信延迟启动时间：";
            // 
            // textBoxCommDelay
            // 
            this.textBoxCommDelay.Location = new System.Drawing.Point(121, 214);
            this.textBoxCommDelay.Name = "textBoxCommDelay";
            this.textBoxCommDelay.Size = new System.Drawing.Size(69, 21);
            this.textBoxCommDelay.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(192, 218);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "秒";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(192, 252);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "毫秒";
            // 
            // textBoxMonitorTime
            // 
            this.textBoxMonitorTime.Location = new System.Drawing.Point(121, 248);
            this.textBoxMonitorTime.Name = "textBoxMonitorTime";
            this.textBoxMonitorTime.Size = new System.Drawing.Size(69, 21);
            this.textBoxMonitorTime.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(38, 252);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "监控时间间隔：";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(205, 411);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(62, 30);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(284, 411);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(62, 30);
            this.btnExit.TabIndex = 11;
            this.btnExit.Text = "退出";
            this.btnExit.UseVisualStyleBackColor = true;
            // 
            // SysConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 455);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxMonitorTime);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxCommDelay);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listViewMonitorItem);
            this.Name = "SysConfigForm";
            this.Text = "系统配置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
