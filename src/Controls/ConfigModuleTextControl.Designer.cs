namespace VelriTro.Controls
{
    partial class ConfigModuleTextControl
    {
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxInnerText = new System.Windows.Forms.TextBox();
            this.textBoxShowName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxInnerText
            // 
            this.textBoxInnerText.Location = new System.Drawing.Point(413, 5);
            this.textBoxInnerText.Name = "textBoxInnerText";
            this.textBoxInnerText.Size = new System.Drawing.Size(145, 21);
            this.textBoxInnerText.TabIndex = 1;
            // 
            // textBoxShowName
            // 
            this.textBoxShowName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxShowName.Location = new System.Drawing.Point(7, 8);
            this.textBoxShowName.Name = "textBoxShowName";
            this.textBoxShowName.ReadOnly = true;
            this.textBoxShowName.Size = new System.Drawing.Size(400, 14);
            this.textBoxShowName.TabIndex = 2;
            this.textBoxShowName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ConfigModuleTextControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxShowName);
            this.Controls.Add(this.textBoxInnerText);
            this.Name = "ConfigModuleTextControl";
            this.Size = new System.Drawing.Size(575, 30);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        

        public string strTagName="";
        public string strShowName="";
        public string strType="";
        public string strInnerText="";

        #region 实现部分

        private System.Windows.Forms.TextBox textBoxInnerText;
        private System.Windows.Forms.TextBox textBoxShowName;
        public ConfigModuleTextControl(Data.ConfigModule configModule)
        {
            InitializeComponent();
            strTagName = configModule.strTagName;
            strShowName = configModule.strShowName;
            strType = configModule.strType;
            strInnerText = configModule.strInnerText;

            this.textBoxShowName.Text = strShowName;
            this.textBoxInnerText.Text = strInnerText;
        }
        public string getValue()
        {
            return this.textBoxInnerText.Text.Trim();
        }
        #endregion
    }
}
