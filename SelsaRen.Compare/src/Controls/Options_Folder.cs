/*
 * Shows the folder comparison settings as DevExpress editors and ties each one to a property of
 * the shared Options.Instance. The constructor builds the editors through InitializeComponent and
 * sets the size limits. OnLoad then fills the size-unit list and adds the bindings, so editors
 * show their designer defaults until the control loads outside the designer.
 */
using System.ComponentModel;
using System.Windows.Forms;
using SelsaRen.Compare.Classes.Enums;
using SelsaRen.Common.MergeDiff.Utils;
using SelsaRen.Common.UI.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;

namespace SelsaRen.Compare.Controls
{
	/// <summary>
	/// Folder comparison settings, bound two-way to the shared options once loaded.
	/// </summary>
	public class Options_Folder : XtraUserControl
	{
		private IContainer components;
		private LayoutControl layoutControl1;
		private LayoutControlGroup layoutControlGroup1;
		private GroupTitle groupTitle1;
		private LayoutControlItem layoutControlItem1;
		private SpinEdit nudSize;
		private CheckEdit chkIgnoreWithExtension;
		private CheckEdit chkShowDiffOnly;
		private CheckEdit chkIgnoreBiggerThan;
		private CheckEdit chkHiddenFiles;
		private LayoutControlItem layoutControlItem2;
		private LayoutControlItem layoutControlItem3;
		private LayoutControlItem layoutControlItem5;
		private LayoutControlItem layoutControlItem4;
		private EmptySpaceItem emptySpaceItem1;
		private EmptySpaceItem emptySpaceItem3;
		private LayoutControlItem layoutControlItem6;
		private EmptySpaceItem emptySpaceItem4;
		private TextEdit txtExtensions;
		private LayoutControlItem layoutControlItem8;
		private ComboBoxEdit cbSizeType;
		private LayoutControlItem layoutControlItem7;
		private EmptySpaceItem emptySpaceItem5;
		private EmptySpaceItem emptySpaceItem7;
		private EmptySpaceItem emptySpaceItem6;
		private EmptySpaceItem emptySpaceItem2;
		private EmptySpaceItem emptySpaceItem8;

		public Options_Folder()
		{
			InitializeComponent();

			// The size must be at least one and is counted in the unit chosen in cbSizeType, so
			// 100 with MB means 100 MB.
			this.nudSize.Properties.MinValue = 1;
			this.nudSize.Properties.MaxValue = int.MaxValue;
			
			this.cbSizeType.SelectedIndex = 1;
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			// At design time, return before touching Options.Instance or adding units.
			if (ControlsHelper.IsInDesignMode(this))
				return;

			//add size prefixes
			this.cbSizeType.Properties.Items.AddRange(new object[]
							   {
							   FileSizeType.Byte, FileSizeType.KB,FileSizeType.MB,FileSizeType.GB,FileSizeType.TB
							   });

			// Typing is blocked, so the bound text is always one of the listed unit names.
			this.cbSizeType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;

			//bind
			this.chkHiddenFiles.DataBindings.Add("Checked", Options.Instance, "CompareHiddenFiles");
			this.chkShowDiffOnly.DataBindings.Add("Checked", Options.Instance, "ShowDifferentFilesOnly");
			this.chkIgnoreWithExtension.DataBindings.Add("Checked", Options.Instance, "IgnoreFileWithExtensionChecked");
			this.txtExtensions.DataBindings.Add("Text", Options.Instance, "IgnoreFileWithExtension");
			this.chkIgnoreBiggerThan.DataBindings.Add("Checked", Options.Instance, "IgnoreFileBiggerThanChecked");
			// The number and its unit are bound separately, so the size limit is only complete
			// once both IgnoreFileBiggerThan and IgnoreFileBiggerThanSizeType are set.
			this.nudSize.DataBindings.Add("Value", Options.Instance, "IgnoreFileBiggerThan");
			// Unlike the bindings above, which write back only when the editor is validated, a
			// unit change reaches the options as soon as it is picked.
			this.cbSizeType.DataBindings.Add("Text", Options.Instance, "IgnoreFileBiggerThanSizeType", true, DataSourceUpdateMode.OnPropertyChanged);
		}

		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it stays null and this check keeps
			// Dispose from failing.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds every editor and layout item between BeginInit/EndInit and
		/// SuspendLayout/ResumeLayout, so layout is worked out once at the end. Each layout item's
		/// Location and Size places it in a cell of layoutControlGroup1's grid; for example,
		/// nudSize sits at x 174 next to cbSizeType at x 251 on the row at y 75. The EditValue
		/// settings here are only the defaults shown before the bindings take over.
		/// </summary>
		private void InitializeComponent()
		{
			this.layoutControl1 = new LayoutControl();
			this.cbSizeType = new ComboBoxEdit();
			this.txtExtensions = new TextEdit();
			this.nudSize = new SpinEdit();
			this.chkIgnoreWithExtension = new CheckEdit();
			this.chkShowDiffOnly = new CheckEdit();
			this.chkIgnoreBiggerThan = new CheckEdit();
			this.chkHiddenFiles = new CheckEdit();
			this.groupTitle1 = new GroupTitle();
			this.layoutControlGroup1 = new LayoutControlGroup();
			this.layoutControlItem1 = new LayoutControlItem();
			this.layoutControlItem2 = new LayoutControlItem();
			this.layoutControlItem3 = new LayoutControlItem();
			this.layoutControlItem5 = new LayoutControlItem();
			this.layoutControlItem4 = new LayoutControlItem();
			this.emptySpaceItem1 = new EmptySpaceItem();
			this.emptySpaceItem3 = new EmptySpaceItem();
			this.layoutControlItem6 = new LayoutControlItem();
			this.emptySpaceItem4 = new EmptySpaceItem();
			this.layoutControlItem8 = new LayoutControlItem();
			this.layoutControlItem7 = new LayoutControlItem();
			this.emptySpaceItem5 = new EmptySpaceItem();
			this.emptySpaceItem7 = new EmptySpaceItem();
			this.emptySpaceItem6 = new EmptySpaceItem();
			this.emptySpaceItem2 = new EmptySpaceItem();
			this.emptySpaceItem8 = new EmptySpaceItem();
			((ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((ISupportInitialize)(this.cbSizeType.Properties)).BeginInit();
			((ISupportInitialize)(this.txtExtensions.Properties)).BeginInit();
			((ISupportInitialize)(this.nudSize.Properties)).BeginInit();
			((ISupportInitialize)(this.chkIgnoreWithExtension.Properties)).BeginInit();
			((ISupportInitialize)(this.chkShowDiffOnly.Properties)).BeginInit();
			((ISupportInitialize)(this.chkIgnoreBiggerThan.Properties)).BeginInit();
			((ISupportInitialize)(this.chkHiddenFiles.Properties)).BeginInit();
			((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl1
			// 
			this.layoutControl1.AllowCustomization = false;
			this.layoutControl1.Controls.Add(this.cbSizeType);
			this.layoutControl1.Controls.Add(this.txtExtensions);
			this.layoutControl1.Controls.Add(this.nudSize);
			this.layoutControl1.Controls.Add(this.chkIgnoreWithExtension);
			this.layoutControl1.Controls.Add(this.chkShowDiffOnly);
			this.layoutControl1.Controls.Add(this.chkIgnoreBiggerThan);
			this.layoutControl1.Controls.Add(this.chkHiddenFiles);
			this.layoutControl1.Controls.Add(this.groupTitle1);
			this.layoutControl1.Dock = DockStyle.Fill;
			this.layoutControl1.Location = new System.Drawing.Point(0, 0);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.OptionsView.UseParentAutoScaleFactor = true;
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControl1.Size = new System.Drawing.Size(552, 179);
			this.layoutControl1.TabIndex = 0;
			this.layoutControl1.Text = "layoutControl1";
			// 
			// cbSizeType
			// 
			this.cbSizeType.EditValue = "MB";
			this.cbSizeType.Location = new System.Drawing.Point(263, 87);
			this.cbSizeType.Margin = new Padding(3, 3, 50, 3);
			this.cbSizeType.Name = "cbSizeType";
			this.cbSizeType.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			this.cbSizeType.Size = new System.Drawing.Size(50, 20);
			this.cbSizeType.StyleController = this.layoutControl1;
			this.cbSizeType.TabIndex = 13;
			// 
			// txtExtensions
			// 
			this.txtExtensions.EditValue = "*.bak;*.exe;*.dll";
			this.txtExtensions.Location = new System.Drawing.Point(186, 111);
			this.txtExtensions.Margin = new Padding(3, 3, 5, 3);
			this.txtExtensions.Name = "txtExtensions";
			this.txtExtensions.Size = new System.Drawing.Size(344, 20);
			this.txtExtensions.StyleController = this.layoutControl1;
			this.txtExtensions.TabIndex = 12;
			// 
			// nudSize
			// 
			this.nudSize.EditValue = new decimal(new int[] {
				100,
				0,
				0,
				0});
			this.nudSize.Location = new System.Drawing.Point(186, 87);
			this.nudSize.Name = "nudSize";
			this.nudSize.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			this.nudSize.Properties.IsFloatValue = false;
			this.nudSize.Properties.Mask.EditMask = "N00";
			this.nudSize.Size = new System.Drawing.Size(60, 20);
			this.nudSize.StyleController = this.layoutControl1;
			this.nudSize.TabIndex = 10;
			// 
			// chkIgnoreWithExtension
			// 
			this.chkIgnoreWithExtension.Location = new System.Drawing.Point(29, 111);
			this.chkIgnoreWithExtension.Name = "chkIgnoreWithExtension";
			this.chkIgnoreWithExtension.Properties.Caption = "Ignore files with extension:";
			this.chkIgnoreWithExtension.Size = new System.Drawing.Size(153, 19);
			this.chkIgnoreWithExtension.StyleController = this.layoutControl1;
			this.chkIgnoreWithExtension.TabIndex = 9;
			// 
			// chkShowDiffOnly
			// 
			this.chkShowDiffOnly.Location = new System.Drawing.Point(29, 64);
			this.chkShowDiffOnly.Name = "chkShowDiffOnly";
			this.chkShowDiffOnly.Properties.Caption = "Show different files only";
			this.chkShowDiffOnly.Size = new System.Drawing.Size(147, 19);
			this.chkShowDiffOnly.StyleController = this.layoutControl1;
			this.chkShowDiffOnly.TabIndex = 8;
			// 
			// chkIgnoreBiggerThan
			// 
			this.chkIgnoreBiggerThan.Location = new System.Drawing.Point(29, 87);
			this.chkIgnoreBiggerThan.Name = "chkIgnoreBiggerThan";
			this.chkIgnoreBiggerThan.Properties.Caption = "Ignore files bigger than:";
			this.chkIgnoreBiggerThan.Size = new System.Drawing.Size(153, 19);
			this.chkIgnoreBiggerThan.StyleController = this.layoutControl1;
			this.chkIgnoreBiggerThan.TabIndex = 7;
			// 
			// chkHiddenFiles
			// 
			this.chkHiddenFiles.Location = new System.Drawing.Point(29, 41);
			this.chkHiddenFiles.Name = "chkHiddenFiles";
			this.chkHiddenFiles.Properties.Caption = "Compare hidden files";
			this.chkHiddenFiles.Size = new System.Drawing.Size(134, 19);
			this.chkHiddenFiles.StyleController = this.layoutControl1;
			this.chkHiddenFiles.TabIndex = 6;
			// 
			// groupTitle1
			// 
			this.groupTitle1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.groupTitle1.BottomSpacing = false;
			this.groupTitle1.Image = null;
			this.groupTitle1.Location = new System.Drawing.Point(12, 12);
			this.groupTitle1.Margin = new Padding(4);
			this.groupTitle1.Name = "groupTitle1";
			this.groupTitle1.Size = new System.Drawing.Size(528, 25);
			this.groupTitle1.TabIndex = 5;
			this.groupTitle1.Title = "Comparison options";
			this.groupTitle1.TopSpacing = false;
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
				this.layoutControlItem1,
				this.layoutControlItem2,
				this.layoutControlItem3,
				this.layoutControlItem5,
				this.layoutControlItem4,
				this.emptySpaceItem1,
				this.emptySpaceItem3,
				this.layoutControlItem6,
				this.emptySpaceItem4,
				this.layoutControlItem8,
				this.layoutControlItem7,
				this.emptySpaceItem5,
				this.emptySpaceItem7,
				this.emptySpaceItem6,
				this.emptySpaceItem2,
				this.emptySpaceItem8});
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(552, 179);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.groupTitle1;
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(532, 29);
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.chkHiddenFiles;
			this.layoutControlItem2.Location = new System.Drawing.Point(17, 29);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(138, 23);
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextVisible = false;
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.chkIgnoreBiggerThan;
			this.layoutControlItem3.Location = new System.Drawing.Point(17, 75);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(157, 24);
			this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem3.TextVisible = false;
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.chkIgnoreWithExtension;
			this.layoutControlItem5.Location = new System.Drawing.Point(17, 99);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(157, 24);
			this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem5.TextVisible = false;
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.chkShowDiffOnly;
			this.layoutControlItem4.Location = new System.Drawing.Point(17, 52);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(151, 23);
			this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem4.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.Location = new System.Drawing.Point(0, 52);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(17, 71);
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem3
			// 
			this.emptySpaceItem3.AllowHotTrack = false;
			this.emptySpaceItem3.Location = new System.Drawing.Point(0, 29);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size(17, 23);
			this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.nudSize;
			this.layoutControlItem6.Location = new System.Drawing.Point(174, 75);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(64, 24);
			this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem6.TextVisible = false;
			// 
			// emptySpaceItem4
			// 
			this.emptySpaceItem4.AllowHotTrack = false;
			this.emptySpaceItem4.Location = new System.Drawing.Point(238, 75);
			this.emptySpaceItem4.Name = "emptySpaceItem4";
			this.emptySpaceItem4.Size = new System.Drawing.Size(13, 24);
			this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.txtExtensions;
			this.layoutControlItem8.Location = new System.Drawing.Point(174, 99);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new System.Drawing.Size(348, 24);
			this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem8.TextVisible = false;
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.cbSizeType;
			this.layoutControlItem7.Location = new System.Drawing.Point(251, 75);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(54, 24);
			this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem7.TextVisible = false;
			// 
			// emptySpaceItem5
			// 
			this.emptySpaceItem5.AllowHotTrack = false;
			this.emptySpaceItem5.Location = new System.Drawing.Point(305, 75);
			this.emptySpaceItem5.Name = "emptySpaceItem5";
			this.emptySpaceItem5.Size = new System.Drawing.Size(217, 24);
			this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem7
			// 
			this.emptySpaceItem7.AllowHotTrack = false;
			this.emptySpaceItem7.Location = new System.Drawing.Point(0, 123);
			this.emptySpaceItem7.Name = "emptySpaceItem7";
			this.emptySpaceItem7.Size = new System.Drawing.Size(522, 36);
			this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem6
			// 
			this.emptySpaceItem6.AllowHotTrack = false;
			this.emptySpaceItem6.Location = new System.Drawing.Point(522, 29);
			this.emptySpaceItem6.Name = "emptySpaceItem6";
			this.emptySpaceItem6.Size = new System.Drawing.Size(10, 130);
			this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.AllowHotTrack = false;
			this.emptySpaceItem2.Location = new System.Drawing.Point(155, 29);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(367, 23);
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem8
			// 
			this.emptySpaceItem8.AllowHotTrack = false;
			this.emptySpaceItem8.Location = new System.Drawing.Point(168, 52);
			this.emptySpaceItem8.Name = "emptySpaceItem8";
			this.emptySpaceItem8.Size = new System.Drawing.Size(354, 23);
			this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
			// 
			// Options_Folder
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(this.layoutControl1);
			this.Name = "Options_Folder";
			this.Size = new System.Drawing.Size(552, 179);
			((ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((ISupportInitialize)(this.cbSizeType.Properties)).EndInit();
			((ISupportInitialize)(this.txtExtensions.Properties)).EndInit();
			((ISupportInitialize)(this.nudSize.Properties)).EndInit();
			((ISupportInitialize)(this.chkIgnoreWithExtension.Properties)).EndInit();
			((ISupportInitialize)(this.chkShowDiffOnly.Properties)).EndInit();
			((ISupportInitialize)(this.chkIgnoreBiggerThan.Properties)).EndInit();
			((ISupportInitialize)(this.chkHiddenFiles.Properties)).EndInit();
			((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((ISupportInitialize)(this.emptySpaceItem3)).EndInit();
			((ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((ISupportInitialize)(this.emptySpaceItem4)).EndInit();
			((ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((ISupportInitialize)(this.emptySpaceItem5)).EndInit();
			((ISupportInitialize)(this.emptySpaceItem7)).EndInit();
			((ISupportInitialize)(this.emptySpaceItem6)).EndInit();
			((ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((ISupportInitialize)(this.emptySpaceItem8)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
