namespace VelriTro.Controls
{
    partial class ConfigModuleControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelShowName;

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
            this.labelShowName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelShowName
            // 
            this.labelShowName.AutoSize = true;
            this.labelShowName.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelShowName.Location = new System.Drawing.Point(274, 5);
            this.labelShowName.Name = "labelShowName";
            this.labelShowName.Size = new System.Drawing.Size(0, 19);
            this.labelShowName.TabIndex = 0;
            // 
            // ConfigModuleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelShowName);
            this.Name = "ConfigModuleControl";
            this.Size = new System.Drawing.Size(600, 30);
            this.Load += new System.EventHandler(this.ConfigModuleControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
