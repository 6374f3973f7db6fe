// Stand-in for SelsaRen.Common.MergeDiff.UI colours (the maker's diff views, not available): the
// colour of each difference level, used for the navigation bar marks and, lightened, for the
// line and character backgrounds of the difference views.
using System;
using System.Collections.Generic;
using System.Drawing;
using SelsaRen.Common.MergeDiff.UI.Classes.Enums;

namespace SelsaRen.Common.MergeDiff.UI.Classes.Enums
{
    /// <summary>Kinds of difference.</summary>
    public enum DiffLevels
    {
        /// <summary>Lines that differ on both sides.</summary>
        Changed,
        /// <summary>Lines only on the right.</summary>
        Added,
        /// <summary>Lines only on the left.</summary>
        Deleted
    }
}

namespace SelsaRen.Common.MergeDiff.UI
{
    /// <summary>The colours of one difference level.</summary>
    public class DiffColor
    {
        private Color m_navigationScroll;

        /// <summary>Colour of the level's marks on the navigation bar (and, lightened, its lines).</summary>
        public Color NavigationScroll
        {
            get { return m_navigationScroll; }
            set { m_navigationScroll = value; DiffColorCollection.RaiseColorsChanged(); }
        }
    }

    /// <summary>The colours of every difference level.</summary>
    public class DiffColorCollection
    {
        #region Fields

        private readonly Dictionary<DiffLevels, DiffColor> m_colors = new Dictionary<DiffLevels, DiffColor>();

        #endregion

        #region Constructor

        /// <summary>Creates a collection with a blue, a green and a red level.</summary>
        public DiffColorCollection()
        {
            m_colors[DiffLevels.Changed] = new DiffColor { NavigationScroll = Color.SteelBlue };
            m_colors[DiffLevels.Added] = new DiffColor { NavigationScroll = Color.ForestGreen };
            m_colors[DiffLevels.Deleted] = new DiffColor { NavigationScroll = Color.IndianRed };
        }

        #endregion

        #region Properties

        /// <summary>Raised when any colour changes (the views repaint).</summary>
        internal static event EventHandler ColorsChanged;

        /// <summary>The colours the views use.</summary>
        public static DiffColorCollection Instance { get; } = new DiffColorCollection();

        /// <summary>The colours of a level.</summary>
        public DiffColor this[DiffLevels level] { get { return m_colors[level]; } }

        #endregion

        #region Methods

        internal static void RaiseColorsChanged()
        {
            ColorsChanged?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>Copies every colour from another collection.</summary>
        internal void CopyFrom(DiffColorCollection other)
        {
            foreach (DiffLevels level in Enum.GetValues(typeof(DiffLevels)))
            {
                this[level].NavigationScroll = other[level].NavigationScroll;
            }
        }

        #endregion
    }
}
