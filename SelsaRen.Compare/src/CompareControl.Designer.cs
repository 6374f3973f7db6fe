namespace SelsaRen.Compare
{
    partial class CompareControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ScriptDetailsBoth scriptDetailsBoth1;
        private Controls.NavigationBar navigationBarControl1;
        private Controls.BottomBar bottomBar1;
        private SelsaRen.Common.MergeDiff.UI.MergedSessionUI mergedSessionUI1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompareControl));
            this.scriptDetailsBoth1 = new SelsaRen.Compare.ScriptDetailsBoth();
            this.navigationBarControl1 = new SelsaRen.Compare.Controls.NavigationBar();
            this.bottomBar1 = new SelsaRen.Compare.Controls.BottomBar();
            this.mergedSessionUI1 = new SelsaRen.Common.MergeDiff.UI.MergedSessionUI();
            this.SuspendLayout();
            // 
            // scriptDetailsBoth1
            // 
            this.scriptDetailsBoth1.Dock = System.Windows.Forms.DockStyle.Top;
            this.scriptDetailsBoth1.Location = new System.Drawing.Point(0, 30);
            this.scriptDetailsBoth1.MinimumSize = new System.Drawing.Size(50, 60);
            this.scriptDetailsBoth1.Name = "scriptDetailsBoth1";
            this.scriptDetailsBoth1.Size = new System.Drawing.Size(826, 60);
            this.scriptDetailsBoth1.TabIndex = 0;
            // 
            // navigationBarControl1
            // 
            this.navigationBarControl1.CompareControl = null;
            this.navigationBarControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.navigationBarControl1.Location = new System.Drawing.Point(0, 0);
            this.navigationBarControl1.Margin = new System.Windows.Forms.Padding(0);
            this.navigationBarControl1.MaximumSize = new System.Drawing.Size(10000, 30);
            this.navigationBarControl1.Name = "navigationBarControl1";
            this.navigationBarControl1.Size = new System.Drawing.Size(826, 30);
            this.navigationBarControl1.TabIndex = 1;
            // 
            // bottomBar1
            // 
            this.bottomBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomBar1.Location = new System.Drawing.Point(0, 561);
            this.bottomBar1.Margin = new System.Windows.Forms.Padding(0);
            this.bottomBar1.Name = "bottomBar1";
            this.bottomBar1.Size = new System.Drawing.Size(826, 24);
            this.bottomBar1.TabIndex = 3;
            // 
            // mergedSessionUI1
            // 
            this.mergedSessionUI1.DifferenceInputOutput = null;
            this.mergedSessionUI1.DifferenceReader = null;
            this.mergedSessionUI1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mergedSessionUI1.Encoding = ((System.Text.Encoding)(resources.GetObject("mergedSessionUI1.Encoding")));
            this.mergedSessionUI1.Location = new System.Drawing.Point(0, 90);
            this.mergedSessionUI1.Margin = new System.Windows.Forms.Padding(0);
            this.mergedSessionUI1.MergeScriptFilename = "";
            this.mergedSessionUI1.Name = "mergedSessionUI1";
            this.mergedSessionUI1.SetMergePanelSize = false;
            this.mergedSessionUI1.Size = new System.Drawing.Size(826, 471);
            this.mergedSessionUI1.TabIndex = 4;
            // 
            // CompareControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mergedSessionUI1);
            this.Controls.Add(this.bottomBar1);
            this.Controls.Add(this.scriptDetailsBoth1);
            this.Controls.Add(this.navigationBarControl1);
            this.Name = "CompareControl";
            this.Size = new System.Drawing.Size(826, 585);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
