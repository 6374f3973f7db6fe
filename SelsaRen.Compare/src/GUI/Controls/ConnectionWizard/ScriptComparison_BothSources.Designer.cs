namespace SelsaRen.Compare.GUI.Controls.ConnectionWizard
{
    partial class ScriptComparison_BothSources
    {
        private System.ComponentModel.IContainer components = null;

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
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            this.giLeft = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.giSwap = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            this.giRight = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.lblSelectDatasources = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gcActions = new DevExpress.XtraBars.Ribbon.GalleryControl();
            this.galleryControlClient2 = new DevExpress.XtraBars.Ribbon.GalleryControlClient();
            this.scriptComparison_SingleSource2 = new ScriptComparison_SingleSource();
            this.scriptComparison_SingleSource1 = new ScriptComparison_SingleSource();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcActions)).BeginInit();
            this.gcActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.lblSelectDatasources);
            this.layoutControl1.Controls.Add(this.panel1);
            this.layoutControl1.Controls.Add(this.scriptComparison_SingleSource2);
            this.layoutControl1.Controls.Add(this.scriptComparison_SingleSource1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.UseParentAutoScaleFactor = true;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(735, 299);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // lblSelectDatasources
            // 
            this.lblSelectDatasources.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblSelectDatasources.Location = new System.Drawing.Point(12, 12);
            this.lblSelectDatasources.Name = "lblSelectDatasources";
            this.lblSelectDatasources.Size = new System.Drawing.Size(300, 27);
            this.lblSelectDatasources.TabIndex = 8;
            this.lblSelectDatasources.Text = "Select files or database objects for comparison";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gcActions);
            this.panel1.Location = new System.Drawing.Point(253, 227);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.panel1.Size = new System.Drawing.Size(244, 60);
            this.panel1.TabIndex = 7;
            // 
            // gcActions
            // 
            this.gcActions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gcActions.Controls.Add(this.galleryControlClient2);
            this.gcActions.Cursor = System.Windows.Forms.Cursors.Default;
            this.gcActions.DesignGalleryGroupIndex = 0;
            this.gcActions.DesignGalleryItemIndex = 0;
            // 
            // 
            // 
            this.gcActions.Gallery.AutoSize = DevExpress.XtraBars.Ribbon.GallerySizeMode.Vertical;
            this.gcActions.Gallery.BackColor = System.Drawing.Color.Transparent;
            this.gcActions.Gallery.ColumnCount = 3;
            this.gcActions.Gallery.DistanceBetweenItems = 10;
            this.gcActions.Gallery.DrawImageBackground = false;
            this.gcActions.Gallery.FirstItemVertAlignment = DevExpress.XtraBars.Ribbon.Gallery.GalleryItemAlignment.Stretch;
            this.gcActions.Gallery.FixedImageSize = false;
            galleryItemGroup1.Caption = "Group1";
            this.giLeft.Caption = "CopyRight";
            toolTipItem1.Text = "Copy left to right";
            superToolTip1.Items.Add(toolTipItem1);
            this.giLeft.SuperTip = superToolTip1;
            this.giLeft.Value = "CopyRight";
            this.giSwap.Caption = "Swap";
            toolTipItem2.Text = "Swap sides";
            superToolTip2.Items.Add(toolTipItem2);
            this.giSwap.SuperTip = superToolTip2;
            this.giSwap.Value = "Swap";
            this.giRight.Caption = "CopyLeft";
            toolTipItem3.Text = "Copy right to left";
            superToolTip3.Items.Add(toolTipItem3);
            this.giRight.SuperTip = superToolTip3;
            this.giRight.Value = "CopyLeft";
            galleryItemGroup1.Items.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItem[] {
            this.giLeft,
            this.giSwap,
            this.giRight});
            this.gcActions.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1});
            this.gcActions.Gallery.ItemImageLayout = DevExpress.Utils.Drawing.ImageLayoutMode.TopLeft;
            this.gcActions.Gallery.ItemImageLocation = DevExpress.Utils.Locations.Left;
            this.gcActions.Gallery.RowCount = 1;
            this.gcActions.Gallery.ShowGroupCaption = false;
            this.gcActions.Gallery.ShowScrollBar = DevExpress.XtraBars.Ribbon.Gallery.ShowScrollBar.Hide;
            this.gcActions.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.galleryControl1_Gallery_ItemClick);
            this.gcActions.Location = new System.Drawing.Point(30, 0);
            this.gcActions.Name = "gcActions";
            this.gcActions.Size = new System.Drawing.Size(193, 49);
            this.gcActions.TabIndex = 7;
            this.gcActions.Text = "galleryControl1";
            this.gcActions.Gallery.ScaleImages = DevExpress.Utils.DefaultBoolean.True;
            // 
            // galleryControlClient2
            // 
            this.galleryControlClient2.GalleryControl = this.gcActions;
            this.galleryControlClient2.Location = new System.Drawing.Point(1, 1);
            this.galleryControlClient2.Size = new System.Drawing.Size(191, 47);
            // 
            // scriptComparison_SingleSource2
            // 
            this.scriptComparison_SingleSource2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.scriptComparison_SingleSource2.LabelRight = "Left:";
            this.scriptComparison_SingleSource2.Location = new System.Drawing.Point(370, 43);
            this.scriptComparison_SingleSource2.Name = "scriptComparison_SingleSource2";
            this.scriptComparison_SingleSource2.ObjectName = "";
            this.scriptComparison_SingleSource2.ScriptPath = "";
            this.scriptComparison_SingleSource2.ScriptType = 0;
            this.scriptComparison_SingleSource2.Size = new System.Drawing.Size(353, 180);
            this.scriptComparison_SingleSource2.TabIndex = 5;
            // 
            // scriptComparison_SingleSource1
            // 
            this.scriptComparison_SingleSource1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.scriptComparison_SingleSource1.LabelRight = "Left:";
            this.scriptComparison_SingleSource1.Location = new System.Drawing.Point(12, 43);
            this.scriptComparison_SingleSource1.Name = "scriptComparison_SingleSource1";
            this.scriptComparison_SingleSource1.ObjectName = "";
            this.scriptComparison_SingleSource1.ScriptPath = "";
            this.scriptComparison_SingleSource1.ScriptType = 0;
            this.scriptComparison_SingleSource1.Size = new System.Drawing.Size(354, 180);
            this.scriptComparison_SingleSource1.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.emptySpaceItem2,
            this.layoutControlItem2,
            this.emptySpaceItem1,
            this.layoutControlItem4,
            this.emptySpaceItem4,
            this.layoutControlItem3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(735, 299);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.scriptComparison_SingleSource1;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 31);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(358, 184);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(489, 215);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(226, 64);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.scriptComparison_SingleSource2;
            this.layoutControlItem2.Location = new System.Drawing.Point(358, 31);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(357, 184);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 215);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(241, 64);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.panel1;
            this.layoutControlItem4.Location = new System.Drawing.Point(241, 215);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(248, 64);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(304, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(411, 31);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.lblSelectDatasources;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(304, 31);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // ScriptComparison_BothSources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl1);
            this.Name = "ScriptComparison_BothSources";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.Size = new System.Drawing.Size(735, 309);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcActions)).EndInit();
            this.gcActions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraBars.Ribbon.GalleryItem giLeft;
        private DevExpress.XtraBars.Ribbon.GalleryItem giSwap;
        private DevExpress.XtraBars.Ribbon.GalleryItem giRight;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private ScriptComparison_SingleSource scriptComparison_SingleSource1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private ScriptComparison_SingleSource scriptComparison_SingleSource2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraBars.Ribbon.GalleryControl gcActions;
        private DevExpress.XtraBars.Ribbon.GalleryControlClient galleryControlClient2;
        private System.Windows.Forms.Label lblSelectDatasources;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
    }
}
