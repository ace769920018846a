using System;

namespace VelriTro
{
    partial class MainForm
    {
        private VelriTro.Data.MonitorOperation monitorOperation;


        private System.Windows.Forms.Timer timerCommDelay;
        private System.Windows.Forms.Timer timerUpdate;
        private System.Windows.Forms.Timer timerLocalMac;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.notifyIconShell = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStripShell = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem_Hide = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Show = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.listViewMonitor = new System.Windows.Forms.ListView();
            this.column_ItemName = new System.Windows.Forms.ColumnHeader();
            this.column_Status = new System.Windows.Forms.ColumnHeader();
            this.btnStartMonitor = new System.Windows.Forms.Button();
            this.btnStopMonitor = new System.Windows.Forms.Button();
            this.btnConfig = new System.Windows.Forms.Button();
            this.btnExitMonitor = new System.Windows.Forms.Button();
            this.btnSysConfig = new System.Windows.Forms.Button();
            this.InformBtn = new System.Windows.Forms.Button();
            this.checkBoxShowWindow = new System.Windows.Forms.CheckBox();
            this.contextMenuStripShell.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIconShell
            // 
            this.notifyIconShell.ContextMenuStrip = this.contextMenuStripShell;
            this.notifyIconShell.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconShell.Icon")));
            this.notifyIconShell.Text = "VelriTro";
            this.notifyIconShell.Visible = true;
            this.notifyIconShell.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIconShell_MouseDoubleClick);
            // 
            // contextMenuStripShell
            // 
            this.contextMenuStripShell.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Hide,
            this.ToolStripMenuItem_Show,
            this.ToolStripMenuItem_Exit});
            this.contextMenuStripShell.Name = "contextMenuStripShell";
            this.contextMenuStripShell.Size = new System.Drawing.Size(101, 70);
            // 
            // ToolStripMenuItem_Hide
            // 
            this.ToolStripMenuItem_Hide.Name = "ToolStripMenuItem_Hide";
            this.ToolStripMenuItem_Hide.Size = new System.Drawing.Size(100, 22);
            this.ToolStripMenuItem_Hide.Text = "隐藏";
            // 
            // ToolStripMenuItem_Show
            // 
            this.ToolStripMenuItem_Show.Name = "ToolStripMenuItem_Show";
            this.ToolStripMenuItem_Show.Size = new System.Drawing.Size(100, 22);
            this.ToolStripMenuItem_Show.Text = "显示";
            // 
            // ToolStripMenuItem_Exit
            // 
            this.ToolStripMenuItem_Exit.Name = "ToolStripMenuItem_Exit";
            this.ToolStripMenuItem_Exit.Size = new System.Drawing.Size(100, 22);
            this.ToolStripMenuItem_Exit.Text = "退出";
            // 
            // listViewMonitor
            // 
            this.listViewMonitor.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.column_ItemName,
            this.column_Status});
            this.listViewMonitor.GridLines = true;
            this.listViewMonitor.Location = new System.Drawing.Point(2, 2);
            this.listViewMonitor.Name = "listViewMonitor";
            this.listViewMonitor.Size = new System.Drawing.Size(342, 164);
            this.listViewMonitor.TabIndex = 1;
            this.listViewMonitor.UseCompatibleStateImageBehavior = false;
            this.listViewMonitor.View = System.Windows.Forms.View.Details;
            // 
            // column_ItemName
            // 
            this.column_ItemName.Text = "模块名称";
            this.column_ItemName.Width = 266;
            // 
            // column_Status
            // 
            this.column_Status.Text = "运行状态";
            this.column_Status.Width = 72;
            // 
            // btnStartMonitor
            // 
            this.btnStartMonitor.Location = new System.Drawing.Point(365, 19);
            this.btnStartMonitor.Name = "btnStartMonitor";
            this.btnStartMonitor.Size = new System.Drawing.Size(76, 30);
            this.btnStartMonitor.TabIndex = 2;
            this.btnStartMonitor.Text = "开始监控";
            this.btnStartMonitor.UseVisualStyleBackColor = true;
            // 
            // btnStopMonitor
            // 
            this.btnStopMonitor.Location = new System.Drawing.Point(365, 67);
            this.btnStopMonitor.Name = "btnStopMonitor";
            this.btnStopMonitor.Size = new System.Drawing.Size(76, 30);
            this.btnStopMonitor.TabIndex = 3;
            this.btnStopMonitor.Text = "停止监控";
            this.btnStopMonitor.UseVisualStyleBackColor = true;
            // 
            // btnConfig
            // 
            this.btnConfig.Location = new System.Drawing.Point(365, 115);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(76, 30);
            this.btnConfig.TabIndex = 4;
            this.btnConfig.Text = "模块配置";
            this.btnConfig.UseVisualStyleBackColor = true;
            // 
            // btnExitMonitor
            // 
            this.btnExitMonitor.Location = new System.Drawing.Point(350, 181);
            this.btnExitMonitor.Name = "btnExitMonitor";
            this.btnExitMonitor.Size = new System.Drawing.Size(76, 30);
            this.btnExitMonitor.TabIndex = 5;
            this.btnExitMonitor.Text = "退出监控";
            this.btnExitMonitor.UseVisualStyleBackColor = true;
            // 
            // btnSysConfig
            // 
            this.btnSysConfig.Location = new System.Drawing.Point(255, 181);
            this.btnSysConfig.Name = "btnSysConfig";
            this.btnSysConfig.Size = new System.Drawing.Size(76, 30);
            this.btnSysConfig.TabIndex = 6;
            this.btnSysConfig.Text = "系统配置";
            this.btnSysConfig.UseVisualStyleBackColor = true;
            this.btnSysConfig.Click += new System.EventHandler(this.btnSysConfig_Click_1);
            // 
            // InformBtn
            // 
            this.InformBtn.Location = new System.Drawing.Point(163, 181);
            this.InformBtn.Name = "InformBtn";
            this.InformBtn.Size = new System.Drawing.Size(76, 30);
            this.InformBtn.TabIndex = 7;
            this.InformBtn.Text = "信息部署";
            this.InformBtn.UseVisualStyleBackColor = true;
            this.InformBtn.Click += new System.EventHandler(this.InformBtn_Click);
            // 
            // checkBoxShowWindow
            // 
            this.checkBoxShowWindow.AutoSize = true;
            this.checkBoxShowWindow.Location = new System.Drawing.Point(38, 189);
            this.checkBoxShowWindow.Name = "checkBoxShowWindow";
            this.checkBoxShowWindow.Size = new System.Drawing.Size(96, 16);
            this.checkBoxShowWindow.TabIndex = 8;
            this.checkBoxShowWindow.Text = "显示隐藏模块";
            this.checkBoxShowWindow.UseVisualStyleBackColor = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 229);
            this.Controls.Add(this.checkBoxShowWindow);
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.btnSysConfig);
            this.Controls.Add(this.InformBtn);
            this.Controls.Add(this.btnStopMonitor);
            this.Controls.Add(this.btnExitMonitor);
            this.Controls.Add(this.listViewMonitor);
            this.Controls.Add(this.btnStartMonitor);
            this.Name = "MainForm";
            this.ShowInTaskbar = false;
            this.Text = "进程监控";
            this.contextMenuStripShell.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NotifyIcon notifyIconShell;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripShell;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Hide;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Show;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Exit;
        private System.Windows.Forms.ListView listViewMonitor;
        private System.Windows.Forms.ColumnHeader column_ItemName;
        private System.Windows.Forms.ColumnHeader column_Status;
        private System.Windows.Forms.Button btnStartMonitor;
        private System.Windows.Forms.Button btnStopMonitor;
        private System.Windows.Forms.Button btnConfig;
        private System.Windows.Forms.Button btnExitMonitor;
        private System.Windows.Forms.Button btnSysConfig;
        private System.Windows.Forms.Button InformBtn;
        private System.Windows.Forms.CheckBox checkBoxShowWindow;
    }
}
