// Stand-in for SelsaRen.Common.Cli (the maker's command-line framework, not available): another name for an enum value.
using System;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// Gives an enum value a short name that an enum switch accepts besides the value's own name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class CliAliasAttribute : Attribute
    {
        #region .ctor

        /// <summary>Creates the alias.</summary>
        public CliAliasAttribute(string alias)
        {
            Alias = alias;
        }

        #endregion

        #region Properties

        /// <summary>The alias, matched without regard to case.</summary>
        public string Alias { get; }

        #endregion
    }
}
