namespace SelsaRen.Compare.Controls
{
    partial class BottomBar
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flpCounts;
        private DevExpress.XtraEditors.LabelControl lblMissing;
        private DevExpress.XtraEditors.LabelControl lblAdditional;
        private DevExpress.XtraEditors.LabelControl lblDifferent;
        private DevExpress.XtraEditors.LabelControl lblEqual;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.flpCounts = new System.Windows.Forms.FlowLayoutPanel();
            this.lblMissing = new DevExpress.XtraEditors.LabelControl();
            this.lblAdditional = new DevExpress.XtraEditors.LabelControl();
            this.lblDifferent = new DevExpress.XtraEditors.LabelControl();
            this.lblEqual = new DevExpress.XtraEditors.LabelControl();
            this.flpCounts.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpCounts
            // 
            this.flpCounts.Controls.Add(this.lblMissing);
            this.flpCounts.Controls.Add(this.lblAdditional);
            this.flpCounts.Controls.Add(this.lblDifferent);
            this.flpCounts.Controls.Add(this.lblEqual);
            this.flpCounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpCounts.Location = new System.Drawing.Point(0, 0);
            this.flpCounts.Margin = new System.Windows.Forms.Padding(0);
            this.flpCounts.Name = "flpCounts";
            this.flpCounts.Padding = new System.Windows.Forms.Padding(4, 4, 0, 0);
            this.flpCounts.Size = new System.Drawing.Size(826, 24);
            this.flpCounts.TabIndex = 0;
            this.flpCounts.WrapContents = false;
            // 
            // lblMissing
            // 
            this.lblMissing.AutoSize = true;
            this.lblMissing.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.lblMissing.Name = "lblMissing";
            this.lblMissing.TabIndex = 0;
            // 
            // lblAdditional
            // 
            this.lblAdditional.AutoSize = true;
            this.lblAdditional.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.lblAdditional.Name = "lblAdditional";
            this.lblAdditional.TabIndex = 1;
            // 
            // lblDifferent
            // 
            this.lblDifferent.AutoSize = true;
            this.lblDifferent.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.lblDifferent.Name = "lblDifferent";
            this.lblDifferent.TabIndex = 2;
            // 
            // lblEqual
            // 
            this.lblEqual.AutoSize = true;
            this.lblEqual.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.lblEqual.Name = "lblEqual";
            this.lblEqual.TabIndex = 3;
            // 
            // BottomBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.flpCounts);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BottomBar";
            this.Size = new System.Drawing.Size(826, 24);
            this.flpCounts.ResumeLayout(false);
            this.flpCounts.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
