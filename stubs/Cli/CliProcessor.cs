// Stand-in for SelsaRen.Common.Cli (the maker's command-line framework, not available): parses, checks and runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// Base of a command-line program: Run parses the switches, prints the help for /? (or no
    /// arguments), checks the switches and calls Process. A CliException ends the run with its code.
    /// </summary>
    public abstract class CliProcessor
    {
        #region Fields

        private const int ReasonWidth = 33;

        private static readonly object[][] s_returnCodes =
        {
            new object[] { 0, "Success", "The run completed." },
            new object[] { (int)ErrCode.ERR_GENERAL, "Error", "An unexpected error; the message says what went wrong." },
            new object[] { (int)ErrCode.ERR_UNKNOWN_SWITCH, "Unknown switch", "An argument is not one of the switches listed above." },
            new object[] { (int)ErrCode.ERR_INCOMPATIBLE_SWITCHES, "Incompatible switches", "Two switches that can not be used together were given, or a switch without the switch it depends on." },
            new object[] { (int)ErrCode.ERR_INVALID_VALUE, "Invalid value", "A switch value is missing, not allowed or not valid." },
        };

        private CliSwitchCollection m_switches;

        #endregion

        #region .ctor

        /// <summary>Creates the processor.</summary>
        protected CliProcessor()
        {
        }

        #endregion

        #region Methods

        /// <summary>Runs the program on the command-line arguments and returns the exit code.</summary>
        public int Run(string[] args)
        {
            try
            {
                m_switches = CreateSwitches();
                foreach (string arg in args)
                {
                    Parse(arg);
                }
                if (args.Length == 0 || m_switches.HelpSwitch.IsApplied)
                {
                    WriteHelp();
                    return 0;
                }
                m_switches.CheckIcompatibleAndRequiredSwitches();
                InitializeAndValidateOptions(m_switches);
                return Process();
            }
            catch (CliException ex)
            {
                WriteLine(ex.Message);
                return ex.Code;
            }
            catch (Exception ex)
            {
                WriteLine("Error: " + ex.Message);
                return (int)ErrCode.ERR_GENERAL;
            }
        }

        /// <summary>Creates the switches the program accepts.</summary>
        protected abstract CliSwitchCollection CreateSwitches();

        /// <summary>Reads and checks the parsed switches; throws a CliException to refuse them.</summary>
        protected abstract void InitializeAndValidateOptions(CliSwitchCollection switches);

        /// <summary>Does the program's work and returns the exit code.</summary>
        protected abstract int Process();

        /// <summary>Writes the return codes at the end of the help; overrides call the base first and add their own.</summary>
        protected virtual void OnWriteReturnCodes()
        {
            WriteLine(string.Empty);
            WriteLine("Return codes:");
            foreach (object[] code in s_returnCodes)
            {
                WriteColumns(string.Format("{0,2} - {1}", code[0], code[1]).PadRight(ReasonWidth) + ": ", ReasonWidth + 2, (string)code[2]);
            }
        }

        /// <summary>Writes a line to the console.</summary>
        protected void WriteLine(string text)
        {
            Console.Out.WriteLine(text);
        }

        /// <summary>Applies one argument, /name[:value] or -name[:value].</summary>
        private void Parse(string arg)
        {
            if (arg.Length < 2 || (arg[0] != '/' && arg[0] != '-'))
            {
                throw new CliException((int)ErrCode.ERR_UNKNOWN_SWITCH, string.Format("Unknown argument: {0}. Type /? for help.", arg));
            }
            int colon = arg.IndexOf(':');
            string name = colon < 0 ? arg.Substring(1) : arg.Substring(1, colon - 1);
            CliSwitch cliSwitch = m_switches[name];
            if (cliSwitch == null)
            {
                throw new CliException((int)ErrCode.ERR_UNKNOWN_SWITCH, string.Format("Unknown switch: /{0}. Type /? for help.", name));
            }
            cliSwitch.Apply(name, colon < 0 ? null : arg.Substring(colon + 1));
        }

        /// <summary>Writes the help: categories, their visible switches with details, then the return codes.</summary>
        private void WriteHelp()
        {
            string program = Path.GetFileName(Environment.GetCommandLineArgs()[0]);
            WriteLine(string.Format("Usage: {0} /switch[:value] [/switch[:value] ...]", program));
            WriteLine("Switch names and values are not case-sensitive; - may be used instead of /.");
            List<CliSwitch> visible = m_switches.AllSwitches.Where(s => !s.Hidden).ToList();
            int column = Math.Min(visible.Max(s => Names(s).Length) + 4, CliSwitch.ConsoleWidth / 2);
            foreach (CliCategory category in m_switches.Categories)
            {
                WriteLine(string.Empty);
                WriteColumns(string.Empty, 0, category.Name);
                if (category.Description != category.Name)
                {
                    WriteColumns(string.Empty, 0, category.Description);
                }
                foreach (CliSwitch cliSwitch in category.Switches.Where(s => !s.Hidden))
                {
                    WriteColumns("  " + Names(cliSwitch), column, cliSwitch.Description);
                    foreach (string line in cliSwitch.GetHelpDetails())
                    {
                        WriteColumns(string.Empty, column, line);
                    }
                }
            }
            OnWriteReturnCodes();
        }

        /// <summary>"/short, /long" of a switch.</summary>
        private static string Names(CliSwitch cliSwitch)
        {
            return string.Format("/{0}, /{1}", cliSwitch.ShortName, cliSwitch.LongName);
        }

        /// <summary>Writes the left text, then the text wrapped to the console width from the column on (its leading spaces kept as indent).</summary>
        private void WriteColumns(string left, int column, string text)
        {
            if (left.Length > 0 && left.TrimEnd().Length >= column)
            {
                WriteLine(left.TrimEnd());
                left = string.Empty;
            }
            string trimmed = text.TrimStart(' ');
            int indent = column + text.Length - trimmed.Length;
            foreach (string line in Wrap(trimmed, Math.Max(20, CliSwitch.ConsoleWidth - 1 - indent)))
            {
                WriteLine((left.PadRight(column) + new string(' ', indent - column) + line).TrimEnd());
                left = string.Empty;
            }
        }

        /// <summary>Splits the text into lines of at most the width, at spaces (a longer word is cut).</summary>
        private static List<string> Wrap(string text, int width)
        {
            List<string> lines = new List<string>();
            string line = string.Empty;
            foreach (string word in text.Split(' '))
            {
                if (line.Length > 0 && line.Length + 1 + word.Length > width)
                {
                    lines.Add(line);
                    line = string.Empty;
                }
                line = line.Length == 0 ? word : line + " " + word;
                while (line.Length > width)
                {
                    lines.Add(line.Substring(0, width));
                    line = line.Substring(width);
                }
            }
            lines.Add(line);
            return lines;
        }

        #endregion
    }
}
