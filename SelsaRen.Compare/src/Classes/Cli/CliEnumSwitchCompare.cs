using SelsaRen.Common.Cli;
using SelsaRen.Compare.Properties;
using System;

namespace SelsaRen.Compare.Classes.Cli
{
    /// <summary>
    /// An enum switch whose help note on combining values comes from the product's CliStrings.
    /// </summary>
    public class CliEnumSwitchCompare : CliEnumSwitch
    {
        #region .ctor

        /// <summary>Creates the switch over an enum type, with the enum value it has when not given.</summary>
        public CliEnumSwitchCompare(string shortName, string longName, string description, Type enumType, object defaultEnumValue)
            : base(shortName, longName, description, enumType, defaultEnumValue)
        {
        }

        #endregion

        #region Methods

        /// <summary>"Note: Arguments X and Y can (not) be combined." in the product's words.</summary>
        protected override string GetCombineNote(string first, string second, bool canCombine)
        {
            string note = canCombine ? CliStrings.ArgumentsCanBeCombined : CliStrings.ArgumentsCanNotBeCombined;
            return string.Format("Note: {0}", string.Format(note, first, second));
        }

        #endregion
    }
}
