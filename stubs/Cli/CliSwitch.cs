// Stand-in for SelsaRen.Common.Cli (the maker's command-line framework, not available): base of every switch.
using System;
using System.Collections.Generic;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// A command-line switch, given as /name or /name:value (short or long name, any case; - may stand for /).
    /// </summary>
    public abstract class CliSwitch
    {
        #region Fields

        private readonly List<CliSwitch> m_incompatibleSwitches = new List<CliSwitch>();

        #endregion

        #region .ctor

        /// <summary>Creates the switch with its two names and its help text.</summary>
        protected CliSwitch(string shortName, string longName, string description)
        {
            ShortName = shortName;
            LongName = longName;
            Description = description;
        }

        #endregion

        #region Properties

        /// <summary>Width that help text is wrapped to: the console's, or 80 when there is none (output redirected).</summary>
        public static int ConsoleWidth
        {
            get
            {
                try
                {
                    int width = Console.WindowWidth;
                    if (width >= 40)
                    {
                        return width;
                    }
                }
                catch (Exception)
                {
                    // No console window (output redirected): the default width below applies.
                }
                return 80;
            }
        }

        /// <summary>The short name (without the leading /).</summary>
        public string ShortName { get; }

        /// <summary>The long name (without the leading /).</summary>
        public string LongName { get; }

        /// <summary>The full name of the switch: its long name.</summary>
        public string FullName => LongName;

        /// <summary>The help text.</summary>
        public string Description { get; }

        /// <summary>A hidden switch is accepted but not listed in the help.</summary>
        public bool Hidden { get; set; }

        /// <summary>Whether the switch was given on the command line.</summary>
        public bool IsApplied { get; private set; }

        /// <summary>The name the user typed for the switch (short or long, as typed); null when not applied.</summary>
        public string AppliedName { get; private set; }

        /// <summary>The switches that must not be given together with this one.</summary>
        internal IList<CliSwitch> IncompatibleSwitches => m_incompatibleSwitches;

        /// <summary>The value used when the switch is not given, for the help; null or empty for none.</summary>
        internal virtual string DefaultText => null;

        #endregion

        #region Methods

        /// <summary>Makes this switch and the other one refuse to be given together (both ways).</summary>
        public void AddIncompatibleSwitch(CliSwitch other)
        {
            if (!m_incompatibleSwitches.Contains(other))
            {
                m_incompatibleSwitches.Add(other);
            }
            if (!other.m_incompatibleSwitches.Contains(this))
            {
                other.m_incompatibleSwitches.Add(this);
            }
        }

        /// <summary>Marks the switch as given under the typed name with the text after the first ':' (null when there was none).</summary>
        internal void Apply(string appliedName, string value)
        {
            AppliedName = appliedName;
            SetValue(value);
            IsApplied = true;
        }

        /// <summary>Takes the value given on the command line; throws a CliException when it does not fit.</summary>
        internal abstract void SetValue(string value);

        /// <summary>Help lines shown below the description (a leading indent is kept).</summary>
        internal virtual IEnumerable<string> GetHelpDetails()
        {
            if (!string.IsNullOrEmpty(DefaultText))
            {
                yield return "Default: " + DefaultText;
            }
        }

        /// <summary>The error for a value that does not fit this switch.</summary>
        internal CliException InvalidValue(string format, params object[] args)
        {
            return new CliException((int)ErrCode.ERR_INVALID_VALUE, string.Format(format, args));
        }

        #endregion
    }
}
