namespace SelsaRen.Compare.Controls
{
    partial class FolderDetails
    {
        private System.ComponentModel.IContainer components = null;

        private FolderSelectionDetails folderSelectionDetails1;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSize;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcModifiedData;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcParentPath;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcVisible;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcID;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.folderSelectionDetails1 = new FolderSelectionDetails();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.tlcName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSize = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcModifiedData = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcParentPath = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcVisible = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            this.SuspendLayout();
            // 
            // folderSelectionDetails1
            // 
            this.folderSelectionDetails1.Appearance.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 1);
            this.folderSelectionDetails1.Appearance.Options.UseBackColor = true;
            this.folderSelectionDetails1.Dock = System.Windows.Forms.DockStyle.Top;
            this.folderSelectionDetails1.Location = new System.Drawing.Point(0, 0);
            this.folderSelectionDetails1.Margin = new System.Windows.Forms.Padding(4);
            this.folderSelectionDetails1.Name = "folderSelectionDetails1";
            this.folderSelectionDetails1.ScriptType = ScriptType.None;
            this.folderSelectionDetails1.Size = new System.Drawing.Size(679, 36);
            this.folderSelectionDetails1.TabIndex = 0;
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcName,
            this.tlcSize,
            this.tlcModifiedData,
            this.tlcID,
            this.tlcParentPath,
            this.tlcVisible});
            this.treeList1.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Location = new System.Drawing.Point(0, 36);
            this.treeList1.Margin = new System.Windows.Forms.Padding(2);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList1.OptionsSelection.KeepSelectedOnClick = false;
            this.treeList1.OptionsSelection.MultiSelect = true;
            this.treeList1.OptionsSelection.SelectNodesOnRightClick = true;
            this.treeList1.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFullFocus;
            this.treeList1.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.treeList1.OptionsView.ShowIndicator = false;
            this.treeList1.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowOnlyInEditor;
            this.treeList1.Size = new System.Drawing.Size(679, 548);
            this.treeList1.TabIndex = 7;
            this.treeList1.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.treeList1_NodeCellStyle);
            this.treeList1.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList1_AfterExpand);
            this.treeList1.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList1_AfterCollapse);
            this.treeList1.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeList1_CustomDrawNodeCell);
            this.treeList1.TopVisibleNodeIndexChanged += new System.EventHandler(this.treeList1_TopVisibleNodeIndexChanged);
            this.treeList1.EndSorting += new System.EventHandler(this.treeList1_EndSorting);
            this.treeList1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeList1_MouseDown);
            // 
            // tlcName
            // 
            this.tlcName.Caption = "Name service";
            this.tlcName.CustomizationCaption = "Name";
            this.tlcName.FieldName = "Path";
            this.tlcName.Name = "tlcName";
            this.tlcName.OptionsColumn.AllowMove = false;
            this.tlcName.OptionsColumn.AllowSort = false;
            this.tlcName.OptionsColumn.ReadOnly = true;
            this.tlcName.OptionsFilter.AllowFilter = false;
            this.tlcName.Visible = true;
            this.tlcName.VisibleIndex = 1;
            this.tlcName.Width = 342;
            // 
            // tlcSize
            // 
            this.tlcSize.Caption = "Size";
            this.tlcSize.FieldName = "Size";
            this.tlcSize.MinWidth = 65;
            this.tlcSize.Name = "tlcSize";
            this.tlcSize.OptionsColumn.AllowMove = false;
            this.tlcSize.OptionsColumn.AllowSort = false;
            this.tlcSize.OptionsColumn.ReadOnly = true;
            this.tlcSize.OptionsFilter.AllowFilter = false;
            this.tlcSize.Visible = true;
            this.tlcSize.VisibleIndex = 2;
            this.tlcSize.Width = 174;
            // 
            // tlcModifiedData
            // 
            this.tlcModifiedData.Caption = "Modified date";
            this.tlcModifiedData.FieldName = "ModifiedData";
            this.tlcModifiedData.MinWidth = 77;
            this.tlcModifiedData.Name = "tlcModifiedData";
            this.tlcModifiedData.OptionsColumn.AllowMove = false;
            this.tlcModifiedData.OptionsColumn.AllowSort = false;
            this.tlcModifiedData.OptionsColumn.ReadOnly = true;
            this.tlcModifiedData.OptionsFilter.AllowFilter = false;
            this.tlcModifiedData.Visible = true;
            this.tlcModifiedData.VisibleIndex = 3;
            this.tlcModifiedData.Width = 174;
            // 
            // tlcID
            // 
            this.tlcID.Caption = "Name";
            this.tlcID.FieldName = "Path";
            this.tlcID.MinWidth = 205;
            this.tlcID.Name = "tlcID";
            this.tlcID.OptionsColumn.AllowMove = false;
            this.tlcID.OptionsColumn.AllowSort = false;
            this.tlcID.OptionsColumn.ReadOnly = true;
            this.tlcID.OptionsFilter.AllowFilter = false;
            this.tlcID.Visible = true;
            this.tlcID.VisibleIndex = 0;
            this.tlcID.Width = 227;
            // 
            // tlcParentPath
            // 
            this.tlcParentPath.Caption = "Parent path";
            this.tlcParentPath.FieldName = "ParentPath";
            this.tlcParentPath.Name = "tlcParentPath";
            this.tlcParentPath.OptionsColumn.AllowMove = false;
            this.tlcParentPath.OptionsColumn.AllowSort = false;
            this.tlcParentPath.OptionsColumn.ReadOnly = true;
            this.tlcParentPath.OptionsFilter.AllowFilter = false;
            this.tlcParentPath.Visible = true;
            this.tlcParentPath.VisibleIndex = 4;
            this.tlcParentPath.Width = 79;
            // 
            // tlcVisible
            // 
            this.tlcVisible.Caption = "Visible";
            this.tlcVisible.FieldName = "Visible";
            this.tlcVisible.Name = "tlcVisible";
            this.tlcVisible.OptionsColumn.ReadOnly = true;
            // 
            // FolderDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.treeList1);
            this.Controls.Add(this.folderSelectionDetails1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FolderDetails";
            this.Size = new System.Drawing.Size(679, 584);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
