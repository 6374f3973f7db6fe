// Stand-in for SelsaRen.Common.Cli (the maker's command-line framework, not available): a group of switches in the help.
using System.Collections.Generic;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// A group of switches listed together in the help under the category's name and description.
    /// </summary>
    public class CliCategory
    {
        #region Fields

        private readonly List<CliSwitch> m_switches = new List<CliSwitch>();

        #endregion

        #region .ctor

        internal CliCategory(string name, string description)
        {
            Name = name;
            Description = description;
        }

        #endregion

        #region Properties

        /// <summary>The category's name.</summary>
        public string Name { get; }

        /// <summary>The category's description.</summary>
        public string Description { get; }

        /// <summary>The switches, in the order they were added.</summary>
        internal IList<CliSwitch> Switches => m_switches;

        #endregion

        #region Methods

        /// <summary>Adds a switch.</summary>
        public void Add(CliSwitch cliSwitch)
        {
            m_switches.Add(cliSwitch);
        }

        /// <summary>Adds switches.</summary>
        public void AddRange(CliSwitch[] cliSwitches)
        {
            m_switches.AddRange(cliSwitches);
        }

        #endregion
    }
}
