// Stand-in for DevExpress XtraEditors (commercial, not available): LabelControl, a Label that
// draws the image of its ImageOptions to the left of its text.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>A label with an optional image shown before the text.</summary>
    public class LabelControl : Label
    {
        #region Constructor

        /// <summary>Creates the label.</summary>
        public LabelControl()
        {
            ImageOptions = new ImageOptions(this);
        }

        #endregion

        #region Properties

        /// <summary>The image shown before the text.</summary>
        public ImageOptions ImageOptions { get; }

        #endregion

        #region Methods

        /// <inheritdoc/>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image image = ImageOptions.Image;
            if (image != null)
            {
                e.Graphics.DrawImage(image, 0, (ClientSize.Height - image.Height) / 2, image.Width, image.Height);
            }
        }

        #endregion
    }

    /// <summary>Image settings of a LabelControl.</summary>
    public class ImageOptions
    {
        #region Fields

        private readonly LabelControl m_owner;
        private Image m_image;

        #endregion

        internal ImageOptions(LabelControl owner)
        {
            m_owner = owner;
        }

        /// <summary>The image; the label's text moves right to make room for it.</summary>
        public Image Image
        {
            get { return m_image; }
            set
            {
                m_image = value;
                Padding padding = m_owner.Padding;
                m_owner.Padding = new Padding(value == null ? 0 : value.Width + 3, padding.Top, padding.Right, padding.Bottom);
                m_owner.Invalidate();
            }
        }
    }
}
