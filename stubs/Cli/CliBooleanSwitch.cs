// Stand-in for SelsaRen.Common.Cli (the maker's command-line framework, not available): an on/off switch.
namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// An on/off switch, given without a value (/name); it is read through IsApplied.
    /// </summary>
    public class CliBooleanSwitch : CliSwitch
    {
        #region .ctor

        /// <summary>Creates the switch.</summary>
        public CliBooleanSwitch(string shortName, string longName, string description)
            : base(shortName, longName, description)
        {
        }

        /// <summary>Creates the switch; the product passes a default value here that nothing reads (it reads IsApplied only).</summary>
        public CliBooleanSwitch(string shortName, string longName, string description, bool defaultValue)
            : base(shortName, longName, description)
        {
        }

        #endregion

        #region Methods

        internal override void SetValue(string value)
        {
            if (value != null)
            {
                throw InvalidValue("Switch /{0} takes no value.", AppliedName);
            }
        }

        #endregion
    }
}
