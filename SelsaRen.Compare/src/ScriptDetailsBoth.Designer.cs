namespace SelsaRen.Compare
{
    partial class ScriptDetailsBoth
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tlpSides;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.PictureBox picLeft;
        private System.Windows.Forms.PictureBox picRight;
        private System.Windows.Forms.Label lblLeft;
        private System.Windows.Forms.Label lblRight;
        private System.Windows.Forms.LinkLabel lnkLoadLeft;
        private System.Windows.Forms.LinkLabel lnkLoadRight;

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
            this.tlpSides = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.picLeft = new System.Windows.Forms.PictureBox();
            this.lblLeft = new System.Windows.Forms.Label();
            this.lnkLoadLeft = new System.Windows.Forms.LinkLabel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.picRight = new System.Windows.Forms.PictureBox();
            this.lblRight = new System.Windows.Forms.Label();
            this.lnkLoadRight = new System.Windows.Forms.LinkLabel();
            this.tlpSides.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRight)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpSides
            // 
            this.tlpSides.ColumnCount = 2;
            this.tlpSides.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSides.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSides.Controls.Add(this.pnlLeft, 0, 0);
            this.tlpSides.Controls.Add(this.pnlRight, 1, 0);
            this.tlpSides.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSides.Location = new System.Drawing.Point(0, 0);
            this.tlpSides.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSides.Name = "tlpSides";
            this.tlpSides.RowCount = 1;
            this.tlpSides.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSides.Size = new System.Drawing.Size(826, 60);
            this.tlpSides.TabIndex = 0;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.picLeft);
            this.pnlLeft.Controls.Add(this.lblLeft);
            this.pnlLeft.Controls.Add(this.lnkLoadLeft);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(413, 60);
            this.pnlLeft.TabIndex = 0;
            // 
            // picLeft
            // 
            this.picLeft.Location = new System.Drawing.Point(8, 9);
            this.picLeft.Name = "picLeft";
            this.picLeft.Size = new System.Drawing.Size(16, 16);
            this.picLeft.TabStop = false;
            // 
            // lblLeft
            // 
            this.lblLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLeft.AutoEllipsis = true;
            this.lblLeft.Location = new System.Drawing.Point(30, 8);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(375, 18);
            this.lblLeft.TabIndex = 0;
            // 
            // lnkLoadLeft
            // 
            this.lnkLoadLeft.AutoSize = true;
            this.lnkLoadLeft.Location = new System.Drawing.Point(30, 34);
            this.lnkLoadLeft.Name = "lnkLoadLeft";
            this.lnkLoadLeft.TabIndex = 1;
            this.lnkLoadLeft.TabStop = true;
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.picRight);
            this.pnlRight.Controls.Add(this.lblRight);
            this.pnlRight.Controls.Add(this.lnkLoadRight);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(413, 60);
            this.pnlRight.TabIndex = 1;
            // 
            // picRight
            // 
            this.picRight.Location = new System.Drawing.Point(8, 9);
            this.picRight.Name = "picRight";
            this.picRight.Size = new System.Drawing.Size(16, 16);
            this.picRight.TabStop = false;
            // 
            // lblRight
            // 
            this.lblRight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRight.AutoEllipsis = true;
            this.lblRight.Location = new System.Drawing.Point(30, 8);
            this.lblRight.Name = "lblRight";
            this.lblRight.Size = new System.Drawing.Size(375, 18);
            this.lblRight.TabIndex = 0;
            // 
            // lnkLoadRight
            // 
            this.lnkLoadRight.AutoSize = true;
            this.lnkLoadRight.Location = new System.Drawing.Point(30, 34);
            this.lnkLoadRight.Name = "lnkLoadRight";
            this.lnkLoadRight.TabIndex = 1;
            this.lnkLoadRight.TabStop = true;
            // 
            // ScriptDetailsBoth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tlpSides);
            this.MinimumSize = new System.Drawing.Size(50, 60);
            this.Name = "ScriptDetailsBoth";
            this.Size = new System.Drawing.Size(826, 60);
            this.tlpSides.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRight)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
