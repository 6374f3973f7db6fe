namespace SelsaRen.Compare.Controls
{
    partial class FolderSelectionDetails
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.LinkLabel lnkLoadFolder;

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
            this.lblFolder = new System.Windows.Forms.Label();
            this.lnkLoadFolder = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblFolder
            // 
            this.lblFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFolder.AutoEllipsis = true;
            this.lblFolder.Location = new System.Drawing.Point(6, 10);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(550, 17);
            this.lblFolder.TabIndex = 0;
            // 
            // lnkLoadFolder
            // 
            this.lnkLoadFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkLoadFolder.AutoSize = true;
            this.lnkLoadFolder.Location = new System.Drawing.Point(570, 10);
            this.lnkLoadFolder.Name = "lnkLoadFolder";
            this.lnkLoadFolder.TabIndex = 1;
            this.lnkLoadFolder.TabStop = true;
            // 
            // FolderSelectionDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.lnkLoadFolder);
            this.Name = "FolderSelectionDetails";
            this.Size = new System.Drawing.Size(679, 36);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
