namespace SelsaRen.Compare.GUI.Controls.ConnectionWizard
{
    partial class ScriptComparison_SingleSource
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlMode;
        private System.Windows.Forms.Label lblSide;
        private System.Windows.Forms.RadioButton rbFile;
        private System.Windows.Forms.RadioButton rbDatabase;
        private System.Windows.Forms.Panel pnlFile;
        private System.Windows.Forms.TextBox txtScriptPath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Panel pnlDatabase;
        private SelsaRen.Common.MsSQL.UI.Controls.MsSQLConnectionControl msSQLConnectionControl1;
        private System.Windows.Forms.TableLayoutPanel tlpObject;
        private System.Windows.Forms.Label lblObjectType;
        private System.Windows.Forms.Label lblObjectSchema;
        private System.Windows.Forms.Label lblObjectName;
        private System.Windows.Forms.ComboBox cbObjectType;
        private System.Windows.Forms.TextBox txtObjectSchema;
        private System.Windows.Forms.TextBox txtObjectName;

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
            this.pnlMode = new System.Windows.Forms.Panel();
            this.lblSide = new System.Windows.Forms.Label();
            this.rbFile = new System.Windows.Forms.RadioButton();
            this.rbDatabase = new System.Windows.Forms.RadioButton();
            this.pnlFile = new System.Windows.Forms.Panel();
            this.txtScriptPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.pnlDatabase = new System.Windows.Forms.Panel();
            this.msSQLConnectionControl1 = new SelsaRen.Common.MsSQL.UI.Controls.MsSQLConnectionControl();
            this.tlpObject = new System.Windows.Forms.TableLayoutPanel();
            this.lblObjectType = new System.Windows.Forms.Label();
            this.lblObjectSchema = new System.Windows.Forms.Label();
            this.lblObjectName = new System.Windows.Forms.Label();
            this.cbObjectType = new System.Windows.Forms.ComboBox();
            this.txtObjectSchema = new System.Windows.Forms.TextBox();
            this.txtObjectName = new System.Windows.Forms.TextBox();
            this.pnlMode.SuspendLayout();
            this.pnlFile.SuspendLayout();
            this.pnlDatabase.SuspendLayout();
            this.tlpObject.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMode
            // 
            this.pnlMode.Controls.Add(this.lblSide);
            this.pnlMode.Controls.Add(this.rbFile);
            this.pnlMode.Controls.Add(this.rbDatabase);
            this.pnlMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMode.Name = "pnlMode";
            this.pnlMode.Size = new System.Drawing.Size(354, 26);
            this.pnlMode.TabIndex = 0;
            // 
            // lblSide
            // 
            this.lblSide.AutoSize = true;
            this.lblSide.Location = new System.Drawing.Point(3, 6);
            this.lblSide.Name = "lblSide";
            this.lblSide.TabIndex = 0;
            this.lblSide.Text = "Left:";
            // 
            // rbFile
            // 
            this.rbFile.AutoSize = true;
            this.rbFile.Checked = true;
            this.rbFile.Location = new System.Drawing.Point(60, 4);
            this.rbFile.Name = "rbFile";
            this.rbFile.TabIndex = 1;
            this.rbFile.TabStop = true;
            this.rbFile.Text = "Script file";
            // 
            // rbDatabase
            // 
            this.rbDatabase.AutoSize = true;
            this.rbDatabase.Location = new System.Drawing.Point(160, 4);
            this.rbDatabase.Name = "rbDatabase";
            this.rbDatabase.TabIndex = 2;
            this.rbDatabase.Text = "Database object";
            // 
            // pnlFile
            // 
            this.pnlFile.Controls.Add(this.txtScriptPath);
            this.pnlFile.Controls.Add(this.btnBrowse);
            this.pnlFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFile.Location = new System.Drawing.Point(0, 26);
            this.pnlFile.Name = "pnlFile";
            this.pnlFile.Size = new System.Drawing.Size(354, 154);
            this.pnlFile.TabIndex = 1;
            // 
            // txtScriptPath
            // 
            this.txtScriptPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtScriptPath.Location = new System.Drawing.Point(3, 6);
            this.txtScriptPath.Name = "txtScriptPath";
            this.txtScriptPath.Size = new System.Drawing.Size(312, 20);
            this.txtScriptPath.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(321, 5);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(30, 22);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "...";
            // 
            // pnlDatabase
            // 
            this.pnlDatabase.AutoScroll = true;
            this.pnlDatabase.Controls.Add(this.tlpObject);
            this.pnlDatabase.Controls.Add(this.msSQLConnectionControl1);
            this.pnlDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatabase.Location = new System.Drawing.Point(0, 26);
            this.pnlDatabase.Name = "pnlDatabase";
            this.pnlDatabase.Size = new System.Drawing.Size(354, 154);
            this.pnlDatabase.TabIndex = 2;
            // 
            // msSQLConnectionControl1
            // 
            this.msSQLConnectionControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.msSQLConnectionControl1.Name = "msSQLConnectionControl1";
            this.msSQLConnectionControl1.Size = new System.Drawing.Size(337, 108);
            this.msSQLConnectionControl1.TabIndex = 0;
            // 
            // tlpObject
            // 
            this.tlpObject.ColumnCount = 3;
            this.tlpObject.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpObject.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpObject.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tlpObject.Controls.Add(this.lblObjectType, 0, 0);
            this.tlpObject.Controls.Add(this.lblObjectSchema, 1, 0);
            this.tlpObject.Controls.Add(this.lblObjectName, 2, 0);
            this.tlpObject.Controls.Add(this.cbObjectType, 0, 1);
            this.tlpObject.Controls.Add(this.txtObjectSchema, 1, 1);
            this.tlpObject.Controls.Add(this.txtObjectName, 2, 1);
            this.tlpObject.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpObject.Name = "tlpObject";
            this.tlpObject.RowCount = 2;
            this.tlpObject.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpObject.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpObject.Size = new System.Drawing.Size(337, 46);
            this.tlpObject.TabIndex = 1;
            // 
            // lblObjectType
            // 
            this.lblObjectType.AutoSize = true;
            this.lblObjectType.Name = "lblObjectType";
            this.lblObjectType.TabIndex = 0;
            this.lblObjectType.Text = "Type:";
            // 
            // lblObjectSchema
            // 
            this.lblObjectSchema.AutoSize = true;
            this.lblObjectSchema.Name = "lblObjectSchema";
            this.lblObjectSchema.TabIndex = 1;
            this.lblObjectSchema.Text = "Schema:";
            // 
            // lblObjectName
            // 
            this.lblObjectName.AutoSize = true;
            this.lblObjectName.Name = "lblObjectName";
            this.lblObjectName.TabIndex = 2;
            this.lblObjectName.Text = "Object name:";
            // 
            // cbObjectType
            // 
            this.cbObjectType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbObjectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbObjectType.Name = "cbObjectType";
            this.cbObjectType.TabIndex = 3;
            // 
            // txtObjectSchema
            // 
            this.txtObjectSchema.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtObjectSchema.Name = "txtObjectSchema";
            this.txtObjectSchema.TabIndex = 4;
            // 
            // txtObjectName
            // 
            this.txtObjectName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtObjectName.Name = "txtObjectName";
            this.txtObjectName.TabIndex = 5;
            // 
            // ScriptComparison_SingleSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlFile);
            this.Controls.Add(this.pnlDatabase);
            this.Controls.Add(this.pnlMode);
            this.Name = "ScriptComparison_SingleSource";
            this.Size = new System.Drawing.Size(354, 180);
            this.pnlMode.ResumeLayout(false);
            this.pnlMode.PerformLayout();
            this.pnlFile.ResumeLayout(false);
            this.pnlFile.PerformLayout();
            this.tlpObject.ResumeLayout(false);
            this.tlpObject.PerformLayout();
            this.pnlDatabase.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
