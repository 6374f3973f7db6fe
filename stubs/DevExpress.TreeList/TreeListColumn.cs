// Stand-in for DevExpress XtraTreeList (commercial, not available): tree list columns, their collection
// (indexed by FieldName) and their option objects.
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>A column of a TreeList; its cells show the row property named by FieldName.</summary>
    public class TreeListColumn
    {
        #region Fields

        private int m_width = 75;
        private int m_minWidth = 20;

        #endregion

        #region Properties

        /// <summary>Header text.</summary>
        public string Caption { get; set; }

        /// <summary>Name shown in the column customization list.</summary>
        public string CustomizationCaption { get; set; }

        /// <summary>Name of the row property shown in the column.</summary>
        public string FieldName { get; set; }

        /// <summary>Component name.</summary>
        public string Name { get; set; }

        /// <summary>Whether the column is shown; shown columns are ordered by VisibleIndex.</summary>
        public bool Visible { get; set; }

        /// <summary>Position among shown columns.</summary>
        public int VisibleIndex { get; set; } = -1;

        /// <summary>Width in pixels, never below MinWidth.</summary>
        public int Width
        {
            get => m_width;
            set
            {
                m_width = Math.Max(value, m_minWidth);
                TreeList?.Invalidate();
            }
        }

        /// <summary>Smallest width the column may take.</summary>
        public int MinWidth
        {
            get => m_minWidth;
            set
            {
                m_minWidth = value;
                if (m_width < value)
                {
                    Width = value;
                }
            }
        }

        /// <summary>Column behaviour settings.</summary>
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();

        /// <summary>Column filter settings.</summary>
        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();

        /// <summary>Editor settings; its ContextImage is the default cell image.</summary>
        public RepositoryItemTextEdit ColumnEdit { get; set; }

        /// <summary>Whether filters on this column compare values or display texts.</summary>
        public ColumnFilterMode FilterMode { get; set; }

        /// <summary>The tree list holding the column, or null.</summary>
        public TreeList TreeList { get; internal set; }

        #endregion

        #region Methods

        /// <summary>Sets the width to fit the caption and the texts of the shown rows.</summary>
        public void BestFit()
        {
            TreeList?.BestFitColumn(this);
        }

        #endregion
    }

    /// <summary>Columns of a TreeList; the string indexer finds a column by FieldName.</summary>
    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        private readonly TreeList m_treeList;

        internal TreeListColumnCollection(TreeList treeList)
        {
            m_treeList = treeList;
        }

        /// <summary>The first column whose FieldName equals fieldName, or null.</summary>
        public TreeListColumn this[string fieldName]
        {
            get
            {
                foreach (TreeListColumn column in this)
                {
                    if (column.FieldName == fieldName)
                    {
                        return column;
                    }
                }
                return null;
            }
        }

        /// <summary>Adds the columns in order.</summary>
        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns)
            {
                Add(column);
            }
        }

        protected override void InsertItem(int index, TreeListColumn item)
        {
            item.TreeList = m_treeList;
            base.InsertItem(index, item);
            m_treeList.Invalidate();
        }
    }

    /// <summary>Column behaviour settings (kept, not enforced: the stand-in never edits, moves or sorts).</summary>
    public class TreeListOptionsColumn
    {
        /// <summary>Whether the column may be dragged.</summary>
        public bool AllowMove { get; set; } = true;

        /// <summary>Whether the column may be sorted.</summary>
        public bool AllowSort { get; set; } = true;

        /// <summary>Whether cells are read-only.</summary>
        public bool ReadOnly { get; set; }

        /// <summary>Whether the width stays fixed when columns are auto-sized.</summary>
        public bool FixedWidth { get; set; }
    }

    /// <summary>Column filter settings.</summary>
    public class TreeListOptionsColumnFilter
    {
        /// <summary>Whether the user may filter by the column.</summary>
        public bool AllowFilter { get; set; } = true;
    }
}
