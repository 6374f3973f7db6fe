// Stand-in for the maker's add-in framework (SelsaRen.Common.Extensibility, not available): a menu item an add-in gives the host.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SelsaRen.Common.Extensibility
{
    /// <summary>A menu item: text, image, click handler, shortcut and sub-items.</summary>
    public class Item
    {
        #region Fields

        private bool m_checked;
        private bool m_visible = true;
        private string m_shortcut;

        #endregion

        #region Constructors

        /// <summary>Creates an item with text only (e.g. a parent of sub-items).</summary>
        public Item(string text) : this(text, null, null, "")
        {
        }

        /// <summary>Creates an item with text and image.</summary>
        public Item(string text, Image image) : this(text, image, null, "")
        {
        }

        /// <summary>Creates an item that runs the handler when clicked.</summary>
        public Item(string text, Image image, Action<Item> handler, string shortcut)
        {
            Text = text;
            Image = image;
            Handler = handler;
            m_shortcut = shortcut;
        }

        #endregion

        #region Properties

        /// <summary>The separator line; add it wherever a separator goes.</summary>
        public static Item SEPARATOR { get; } = new Item("-");

        /// <summary>Sub-items.</summary>
        public List<Item> Items { get; } = new List<Item>();

        /// <summary>Text shown.</summary>
        public string Text { get; }

        /// <summary>Image shown beside the text.</summary>
        public Image Image { get; }

        /// <summary>Runs when the item is clicked.</summary>
        public Action<Item> Handler { get; }

        /// <summary>Whether a check mark is shown.</summary>
        public bool Checked
        {
            get { return m_checked; }
            set { m_checked = value; Changed?.Invoke(); }
        }

        /// <summary>Whether the item is shown.</summary>
        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; Changed?.Invoke(); }
        }

        /// <summary>Shortcut text such as "Ctrl+Alt+N".</summary>
        public string Shortcut
        {
            get { return m_shortcut; }
            set { m_shortcut = value; Changed?.Invoke(); }
        }

        #endregion

        #region Events

        /// <summary>Raised, with the item as sender, before the menu holding it opens.</summary>
        public event EventHandler OnQueryStatus;

        /// <summary>Raised when Checked, Visible or Shortcut changes (the host updates its menu).</summary>
        internal event Action Changed;

        #endregion

        #region Methods

        /// <summary>Raises OnQueryStatus on this item and its sub-items.</summary>
        internal void QueryStatus()
        {
            OnQueryStatus?.Invoke(this, EventArgs.Empty);
            foreach (Item item in Items)
            {
                item.QueryStatus();
            }
        }

        #endregion
    }
}
