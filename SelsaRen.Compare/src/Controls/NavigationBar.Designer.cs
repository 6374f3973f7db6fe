namespace SelsaRen.Compare.Controls
{
    partial class NavigationBar
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.ToolStripButton btnSwap;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnPreviousDiff;
        private System.Windows.Forms.ToolStripButton btnNextDiff;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnTakeLeft;
        private System.Windows.Forms.ToolStripButton btnTakeRight;
        private System.Windows.Forms.ToolStripButton btnTakeAllLeft;
        private System.Windows.Forms.ToolStripButton btnTakeAllRight;
        private System.Windows.Forms.ToolStripButton btnUncheckAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnZoomIn;
        private System.Windows.Forms.ToolStripButton btnZoomOut;
        private System.Windows.Forms.ToolStripButton btnZoomReset;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btnExport;
        private System.Windows.Forms.ToolStripButton btnColors;
        private System.Windows.Forms.ToolStripButton btnSaveMerge;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton btnMerge;
        private System.Windows.Forms.ToolStripButton btnWordWrap;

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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.btnSwap = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPreviousDiff = new System.Windows.Forms.ToolStripButton();
            this.btnNextDiff = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnTakeLeft = new System.Windows.Forms.ToolStripButton();
            this.btnTakeRight = new System.Windows.Forms.ToolStripButton();
            this.btnTakeAllLeft = new System.Windows.Forms.ToolStripButton();
            this.btnTakeAllRight = new System.Windows.Forms.ToolStripButton();
            this.btnUncheckAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnZoomIn = new System.Windows.Forms.ToolStripButton();
            this.btnZoomOut = new System.Windows.Forms.ToolStripButton();
            this.btnZoomReset = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExport = new System.Windows.Forms.ToolStripButton();
            this.btnColors = new System.Windows.Forms.ToolStripButton();
            this.btnSaveMerge = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnMerge = new System.Windows.Forms.ToolStripButton();
            this.btnWordWrap = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRefresh,
            this.btnSwap,
            this.toolStripSeparator1,
            this.btnPreviousDiff,
            this.btnNextDiff,
            this.toolStripSeparator2,
            this.btnTakeLeft,
            this.btnTakeRight,
            this.btnTakeAllLeft,
            this.btnTakeAllRight,
            this.btnUncheckAll,
            this.toolStripSeparator3,
            this.btnZoomIn,
            this.btnZoomOut,
            this.btnZoomReset,
            this.toolStripSeparator4,
            this.btnExport,
            this.btnColors,
            this.btnSaveMerge,
            this.toolStripSeparator5,
            this.btnMerge,
            this.btnWordWrap});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(826, 30);
            this.toolStrip1.TabIndex = 0;
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.ToolTipText = "Reload both sides and compare again";
            // 
            // btnSwap
            // 
            this.btnSwap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSwap.Name = "btnSwap";
            this.btnSwap.Text = "Swap";
            this.btnSwap.ToolTipText = "Swap left and right";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // btnPreviousDiff
            // 
            this.btnPreviousDiff.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPreviousDiff.Name = "btnPreviousDiff";
            this.btnPreviousDiff.Text = "Prev";
            this.btnPreviousDiff.ToolTipText = "Go to the previous difference";
            // 
            // btnNextDiff
            // 
            this.btnNextDiff.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnNextDiff.Name = "btnNextDiff";
            this.btnNextDiff.Text = "Next";
            this.btnNextDiff.ToolTipText = "Go to the next difference";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // btnTakeLeft
            // 
            this.btnTakeLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnTakeLeft.Name = "btnTakeLeft";
            this.btnTakeLeft.Text = "Left";
            this.btnTakeLeft.ToolTipText = "Take the left side of the current difference";
            // 
            // btnTakeRight
            // 
            this.btnTakeRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnTakeRight.Name = "btnTakeRight";
            this.btnTakeRight.Text = "Right";
            this.btnTakeRight.ToolTipText = "Take the right side of the current difference";
            // 
            // btnTakeAllLeft
            // 
            this.btnTakeAllLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnTakeAllLeft.Name = "btnTakeAllLeft";
            this.btnTakeAllLeft.Text = "All left";
            this.btnTakeAllLeft.ToolTipText = "Take the left side of every difference";
            // 
            // btnTakeAllRight
            // 
            this.btnTakeAllRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnTakeAllRight.Name = "btnTakeAllRight";
            this.btnTakeAllRight.Text = "All right";
            this.btnTakeAllRight.ToolTipText = "Take the right side of every difference";
            // 
            // btnUncheckAll
            // 
            this.btnUncheckAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnUncheckAll.Name = "btnUncheckAll";
            this.btnUncheckAll.Text = "Uncheck";
            this.btnUncheckAll.ToolTipText = "Uncheck every difference";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Text = "+";
            this.btnZoomIn.ToolTipText = "Zoom in";
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Text = "-";
            this.btnZoomOut.ToolTipText = "Zoom out";
            // 
            // btnZoomReset
            // 
            this.btnZoomReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnZoomReset.Name = "btnZoomReset";
            this.btnZoomReset.Text = "100%";
            this.btnZoomReset.ToolTipText = "Reset the zoom";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // btnExport
            // 
            this.btnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnExport.Name = "btnExport";
            this.btnExport.Text = "Export";
            this.btnExport.ToolTipText = "Export the comparison to HTML";
            // 
            // btnColors
            // 
            this.btnColors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnColors.Name = "btnColors";
            this.btnColors.Text = "Colors";
            this.btnColors.ToolTipText = "Difference highlight colors";
            // 
            // btnSaveMerge
            // 
            this.btnSaveMerge.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSaveMerge.Name = "btnSaveMerge";
            this.btnSaveMerge.Text = "Save";
            this.btnSaveMerge.ToolTipText = "Save the merged script";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // btnMerge
            // 
            this.btnMerge.CheckOnClick = true;
            this.btnMerge.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.Text = "Merge";
            this.btnMerge.ToolTipText = "Show or hide the merge panel";
            // 
            // btnWordWrap
            // 
            this.btnWordWrap.CheckOnClick = true;
            this.btnWordWrap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnWordWrap.Name = "btnWordWrap";
            this.btnWordWrap.Text = "Wrap";
            this.btnWordWrap.ToolTipText = "Wrap long lines";
            // 
            // NavigationBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.toolStrip1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NavigationBar";
            this.Size = new System.Drawing.Size(826, 30);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
