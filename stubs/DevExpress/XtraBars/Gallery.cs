// Stand-in for DevExpress.XtraBars.Ribbon galleries (commercial, not available): GalleryControl shows
// one button per item of its groups (caption and image) in its client, and a click on a button
// raises Gallery.ItemClick with that item. The other gallery settings are plain data.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>How a gallery sizes itself.</summary>
    public enum GallerySizeMode
    {
        None,
        Vertical
    }

    /// <summary>Handles a gallery item click.</summary>
    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    /// <summary>Data of a gallery item click.</summary>
    public class GalleryItemClickEventArgs : EventArgs
    {
        /// <summary>Creates the data for an item.</summary>
        public GalleryItemClickEventArgs(GalleryItem item)
        {
            Item = item;
        }

        /// <summary>The clicked item.</summary>
        public GalleryItem Item { get; }
    }

    /// <summary>A control showing a gallery of clickable items.</summary>
    public class GalleryControl : Control, ISupportInitialize
    {
        #region Fields

        private GalleryControlClient m_client;

        #endregion

        #region Constructor

        /// <summary>Creates the control.</summary>
        public GalleryControl()
        {
            Gallery = new GalleryControlGallery();
        }

        #endregion

        #region Properties

        /// <summary>The gallery: its groups, items, settings and ItemClick event.</summary>
        public GalleryControlGallery Gallery { get; }

        /// <summary>The border style.</summary>
        public BorderStyles BorderStyle { get; set; }

        /// <summary>The group selected at design time.</summary>
        public int DesignGalleryGroupIndex { get; set; }

        /// <summary>The item selected at design time.</summary>
        public int DesignGalleryItemIndex { get; set; }

        /// <summary>The client that shows the items; the control itself while there is none.</summary>
        internal GalleryControlClient Client
        {
            get { return m_client; }
            set
            {
                m_client = value;
                RefreshItems();
            }
        }

        #endregion

        #region Methods

        /// <summary>Starts initialization (nothing to defer).</summary>
        public void BeginInit()
        {
        }

        /// <summary>Ends initialization and shows the items.</summary>
        public void EndInit()
        {
            RefreshItems();
        }

        /// <summary>Replaces the item buttons with one button per item of the groups.</summary>
        internal void RefreshItems()
        {
            Control host = (Control)m_client ?? this;
            List<Control> oldButtons = new List<Control>();
            foreach (Control control in host.Controls)
            {
                if (control.Tag is GalleryItem)
                {
                    oldButtons.Add(control);
                }
            }
            foreach (Control control in oldButtons)
            {
                host.Controls.Remove(control);
                control.Dispose();
            }
            List<Button> buttons = new List<Button>();
            foreach (GalleryItemGroup group in Gallery.Groups)
            {
                foreach (GalleryItem item in group.Items)
                {
                    Button button = new Button { AutoEllipsis = true, Tag = item, TextImageRelation = TextImageRelation.ImageAboveText };
                    button.Click += (s, e) => Gallery.PerformItemClick(item);
                    item.Button = button;
                    buttons.Add(button);
                }
            }
            // ColumnCount buttons share the host's width, DistanceBetweenItems apart.
            int columns = Gallery.ColumnCount > 0 ? Gallery.ColumnCount : Math.Max(buttons.Count, 1);
            int width = Math.Max((host.ClientSize.Width - (columns - 1) * Gallery.DistanceBetweenItems) / columns, 1);
            for (int i = 0; i < buttons.Count; i++)
            {
                buttons[i].Bounds = new Rectangle(i % columns * (width + Gallery.DistanceBetweenItems), i / columns * host.ClientSize.Height, width, host.ClientSize.Height);
                host.Controls.Add(buttons[i]);
            }
        }

        #endregion
    }

    /// <summary>The gallery of a GalleryControl.</summary>
    public class GalleryControlGallery
    {
        #region Constructor

        internal GalleryControlGallery()
        {
            Groups = new GalleryCollection<GalleryItemGroup>();
        }

        #endregion

        #region Events

        /// <summary>Raised when an item is clicked.</summary>
        public event GalleryItemClickEventHandler ItemClick;

        #endregion

        #region Properties

        /// <summary>The item groups.</summary>
        public GalleryCollection<GalleryItemGroup> Groups { get; }

        /// <summary>How the gallery sizes itself.</summary>
        public GallerySizeMode AutoSize { get; set; }

        /// <summary>The background colour.</summary>
        public Color BackColor { get; set; }

        /// <summary>Number of columns.</summary>
        public int ColumnCount { get; set; }

        /// <summary>Number of rows.</summary>
        public int RowCount { get; set; }

        /// <summary>Space between items, in pixels.</summary>
        public int DistanceBetweenItems { get; set; }

        /// <summary>Whether a background is drawn behind item images.</summary>
        public bool DrawImageBackground { get; set; }

        /// <summary>Whether item images have a fixed size.</summary>
        public bool FixedImageSize { get; set; }

        /// <summary>Whether group captions are shown.</summary>
        public bool ShowGroupCaption { get; set; }

        /// <summary>Vertical alignment of the first item.</summary>
        public GalleryItemAlignment FirstItemVertAlignment { get; set; }

        /// <summary>How item images are laid out.</summary>
        public ImageLayoutMode ItemImageLayout { get; set; }

        /// <summary>Where item images sit relative to the captions.</summary>
        public Locations ItemImageLocation { get; set; }

        /// <summary>When the scroll bar is shown.</summary>
        public ShowScrollBar ShowScrollBar { get; set; }

        /// <summary>Whether images are scaled.</summary>
        public DefaultBoolean ScaleImages { get; set; }

        #endregion

        #region Methods

        /// <summary>Clicks an item, as a click on its button does: raises ItemClick.</summary>
        public void PerformItemClick(GalleryItem item)
        {
            ItemClick?.Invoke(this, new GalleryItemClickEventArgs(item));
        }

        #endregion
    }

    /// <summary>The client area of a GalleryControl, in which the items are shown.</summary>
    public class GalleryControlClient : Panel
    {
        private GalleryControl m_galleryControl;

        /// <summary>The gallery control whose items this client shows.</summary>
        public GalleryControl GalleryControl
        {
            get { return m_galleryControl; }
            set
            {
                m_galleryControl = value;
                value.Client = this;
            }
        }
    }

    /// <summary>A group of gallery items.</summary>
    public class GalleryItemGroup
    {
        /// <summary>Creates an empty group.</summary>
        public GalleryItemGroup()
        {
            Items = new GalleryCollection<GalleryItem>();
        }

        /// <summary>The group's caption.</summary>
        public string Caption { get; set; }

        /// <summary>The group's items.</summary>
        public GalleryCollection<GalleryItem> Items { get; }
    }

    /// <summary>A gallery item, shown as a button with its caption and image.</summary>
    public class GalleryItem
    {
        #region Fields

        private string m_caption;
        private Image m_image;
        private Button m_button;

        #endregion

        #region Properties

        /// <summary>The item's caption.</summary>
        public string Caption
        {
            get { return m_caption; }
            set
            {
                m_caption = value;
                if (m_button != null)
                {
                    m_button.Text = value;
                }
            }
        }

        /// <summary>The item's image.</summary>
        public Image Image
        {
            get { return m_image; }
            set
            {
                m_image = value;
                if (m_button != null)
                {
                    m_button.Image = value;
                }
            }
        }

        /// <summary>The item's super tool tip.</summary>
        public SuperToolTip SuperTip { get; set; }

        /// <summary>A value that identifies the item.</summary>
        public object Value { get; set; }

        /// <summary>The button showing the item.</summary>
        internal Button Button
        {
            get { return m_button; }
            set
            {
                m_button = value;
                m_button.Text = m_caption;
                m_button.Image = m_image;
            }
        }

        #endregion
    }

    /// <summary>The groups of a gallery, or the items of a group; they are shown when the gallery's initialization ends.</summary>
    public class GalleryCollection<T> : Collection<T>
    {
        /// <summary>Adds several entries.</summary>
        public void AddRange(T[] entries)
        {
            foreach (T entry in entries)
            {
                Add(entry);
            }
        }
    }
}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    /// <summary>Alignment of gallery items.</summary>
    public enum GalleryItemAlignment
    {
        Near,
        Stretch
    }

    /// <summary>When a gallery's scroll bar is shown.</summary>
    public enum ShowScrollBar
    {
        Auto,
        Hide
    }
}
