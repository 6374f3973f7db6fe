// Stand-in for SelsaRen.Common.Cli (the maker's command-line framework, not available): the switches a program accepts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// The switches a program accepts, in categories. The category "Additional" always exists and
    /// holds the help switch /? (/help); it is listed last.
    /// </summary>
    public class CliSwitchCollection
    {
        #region Fields

        private readonly List<CliCategory> m_categories = new List<CliCategory>();
        private readonly CliCategory m_additional = new CliCategory("Additional", "Other switches.");

        #endregion

        #region .ctor

        /// <summary>Creates the collection with the "Additional" category and the help switch.</summary>
        public CliSwitchCollection()
        {
            m_additional.Add(HelpSwitch);
        }

        #endregion

        #region Properties

        /// <summary>The switch with this short or long name (any case), or null.</summary>
        public CliSwitch this[string name] => AllSwitches.FirstOrDefault(s =>
            string.Equals(s.ShortName, name, StringComparison.OrdinalIgnoreCase) || string.Equals(s.LongName, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>The help switch, /? or /help.</summary>
        internal CliBooleanSwitch HelpSwitch { get; } = new CliBooleanSwitch("?", "help", "Shows this help.");

        /// <summary>The categories in help order ("Additional" last).</summary>
        internal IEnumerable<CliCategory> Categories => m_categories.Concat(new[] { m_additional });

        /// <summary>Every switch once.</summary>
        internal IEnumerable<CliSwitch> AllSwitches => Categories.SelectMany(c => c.Switches).Distinct();

        #endregion

        #region Methods

        /// <summary>Adds a category and returns it.</summary>
        public CliCategory AddCategory(string name, string description)
        {
            CliCategory category = new CliCategory(name, description);
            m_categories.Add(category);
            return category;
        }

        /// <summary>The category with this name (any case), or null.</summary>
        public CliCategory GetCategory(string name)
        {
            return Categories.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Throws a CliException (code 6) when two incompatible switches are both given.</summary>
        public void CheckIcompatibleAndRequiredSwitches()
        {
            foreach (CliSwitch applied in AllSwitches.Where(s => s.IsApplied))
            {
                CliSwitch other = applied.IncompatibleSwitches.FirstOrDefault(s => s.IsApplied);
                if (other != null)
                {
                    throw new CliException((int)ErrCode.ERR_INCOMPATIBLE_SWITCHES,
                        string.Format("Switches /{0} and /{1} can not be used together. Type /? for help.", applied.AppliedName, other.AppliedName));
                }
            }
        }

        #endregion
    }
}
