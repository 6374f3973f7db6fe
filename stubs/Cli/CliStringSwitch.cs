// Stand-in for SelsaRen.Common.Cli (the maker's command-line framework, not available): a switch with a text value.
namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// A switch with a text value, /name:value (everything after the first ':').
    /// </summary>
    public class CliStringSwitch : CliSwitch
    {
        #region Fields

        private readonly string m_defaultValue;
        private string m_value;

        #endregion

        #region .ctor

        /// <summary>Creates the switch; its value is empty when it is not given.</summary>
        public CliStringSwitch(string shortName, string longName, string description)
            : this(shortName, longName, description, string.Empty)
        {
        }

        /// <summary>Creates the switch with the value it has when it is not given.</summary>
        public CliStringSwitch(string shortName, string longName, string description, string defaultValue)
            : base(shortName, longName, description)
        {
            m_defaultValue = defaultValue;
        }

        #endregion

        #region Properties

        /// <summary>The given value, or the default value when the switch is not given.</summary>
        public string StringValue => IsApplied ? m_value : m_defaultValue;

        internal override string DefaultText => m_defaultValue;

        #endregion

        #region Methods

        internal override void SetValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw InvalidValue("Switch /{0} needs a value: /{0}:value", AppliedName);
            }
            m_value = value;
        }

        #endregion
    }
}
