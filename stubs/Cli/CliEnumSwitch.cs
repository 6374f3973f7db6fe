// Stand-in for SelsaRen.Common.Cli (the maker's command-line framework, not available): a switch taking enum values.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// A switch taking values of an enum, by name or [CliAlias], any case. Several values joined by
    /// commas combine as flags for a [Flags] enum; for any other enum they must all name one value.
    /// </summary>
    public class CliEnumSwitch : CliSwitch
    {
        #region Fields

        private readonly Type m_enumType;
        private readonly object m_defaultValue;
        private readonly bool m_isFlags;
        private List<long> m_values;

        #endregion

        #region .ctor

        /// <summary>Creates the switch over an enum type, with the enum value it has when not given.</summary>
        public CliEnumSwitch(string shortName, string longName, string description, Type enumType, object defaultEnumValue)
            : base(shortName, longName, description)
        {
            m_enumType = enumType;
            m_defaultValue = defaultEnumValue;
            m_isFlags = enumType.IsDefined(typeof(FlagsAttribute), false);
            m_values = new List<long> { Convert.ToInt64(defaultEnumValue) };
        }

        #endregion

        #region Properties

        /// <summary>Whether the help ends with a note saying if the values can be combined (on by default).</summary>
        public bool PrintArgumentsCanBeCombined { get; set; } = true;

        /// <summary>Lines printed in the help after the switch's values.</summary>
        public StringCollection PostHelpMessage { get; set; } = new StringCollection();

        /// <summary>The value (the given values combined), or the default value when not given; an enum value.</summary>
        public object Value => Enum.ToObject(m_enumType, Combined);

        private long Combined => m_values.Aggregate(0L, (all, value) => all | value);

        private IEnumerable<FieldInfo> Fields => m_enumType.GetFields(BindingFlags.Public | BindingFlags.Static);

        internal override string DefaultText => NameOf(Convert.ToInt64(m_defaultValue));

        #endregion

        #region Methods

        /// <summary>Whether the value was given: for a [Flags] enum, whether the flag is set (a zero value only when given itself).</summary>
        public bool HasValueOf(object value)
        {
            long number = Convert.ToInt64(value);
            return m_isFlags && number != 0 ? (Combined & number) == number : m_values.Contains(number);
        }

        /// <summary>The note on combining values, shown when PrintArgumentsCanBeCombined is set; null for none.</summary>
        /// <param name="first">The name of one value.</param>
        /// <param name="second">The name of another value.</param>
        /// <param name="canCombine">Whether values can be combined (the enum is [Flags]).</param>
        protected virtual string GetCombineNote(string first, string second, bool canCombine)
        {
            return canCombine
                ? string.Format("Note: values such as {0} and {1} can be combined, separated by commas.", first, second)
                : string.Format("Note: values such as {0} and {1} can not be combined; give one value.", first, second);
        }

        internal override void SetValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw InvalidValue("Switch /{0} needs a value: /{0}:value. Values: {1}", AppliedName, string.Join(", ", Fields.Select(Describe)));
            }
            List<long> values = new List<long>();
            foreach (string text in value.Split(','))
            {
                string name = text.Trim();
                FieldInfo field = Fields.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase))
                    ?? Fields.FirstOrDefault(f => f.GetCustomAttributes<CliAliasAttribute>().Any(a => string.Equals(a.Alias, name, StringComparison.OrdinalIgnoreCase)));
                if (field == null)
                {
                    throw InvalidValue("Value '{0}' is not valid for switch /{1}. Values: {2}", name, AppliedName, string.Join(", ", Fields.Select(Describe)));
                }
                values.Add(Convert.ToInt64(field.GetValue(null)));
            }
            if (!m_isFlags && values.Distinct().Count() > 1)
            {
                throw InvalidValue("Switch /{0} takes one value only.", AppliedName);
            }
            m_values = values;
        }

        internal override IEnumerable<string> GetHelpDetails()
        {
            yield return "Values:";
            foreach (FieldInfo field in Fields)
            {
                CliDescriptionAttribute description = field.GetCustomAttribute<CliDescriptionAttribute>();
                yield return "  " + Describe(field) + (description != null ? ": " + description.Text : string.Empty);
            }
            foreach (string line in base.GetHelpDetails())
            {
                yield return line;
            }
            foreach (string line in PostHelpMessage)
            {
                yield return line;
            }
            // Two example values with distinct values (no zero "none" value for flags).
            string[] examples = Fields.GroupBy(f => Convert.ToInt64(f.GetValue(null))).Where(g => !m_isFlags || g.Key != 0)
                .Select(g => g.First().Name).Take(2).ToArray();
            string note = PrintArgumentsCanBeCombined && examples.Length == 2 ? GetCombineNote(examples[0], examples[1], m_isFlags) : null;
            if (note != null)
            {
                yield return note;
            }
        }

        /// <summary>"Name (alias, ...)" of an enum value.</summary>
        private static string Describe(FieldInfo field)
        {
            string[] aliases = field.GetCustomAttributes<CliAliasAttribute>().Select(a => a.Alias).ToArray();
            return aliases.Length == 0 ? field.Name : string.Format("{0} ({1})", field.Name, string.Join(", ", aliases));
        }

        /// <summary>The first declared name of an enum value.</summary>
        private string NameOf(long value)
        {
            return Fields.Where(f => Convert.ToInt64(f.GetValue(null)) == value).Select(f => f.Name).FirstOrDefault() ?? value.ToString();
        }

        #endregion
    }
}
