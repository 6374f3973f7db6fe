using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using SelsaRen.Compare.Properties;

namespace SelsaRen.Compare.Classes.Cli
{
	/// <summary>
	/// Helper class for console output in CLI mode
	/// </summary>
	class CliOutputHelper
	{
		private CompareCliProcessor m_cli;

		/// <summary>
		/// Initializes a new instance of the <see cref="CliOutputHelper"/> class.
		/// </summary>
		internal CliOutputHelper(CompareCliProcessor cli)
		{
			m_cli = cli;
		}

        /// <summary>
        /// Extracts the list of return codes and their descriptions.
        /// </summary>
        /// <returns>Returns a Dictionary, where keys contain descriptions of return codes and values are the corresponding messages</returns>
        public static Dictionary<string, string> ExtractReturnCodes()
        {
            // Keys are the reason texts, so two equal reasons would make Add throw.
            Dictionary<string, string> returnCodes = new Dictionary<string, string>();
            returnCodes.Add(CliStrings.NoDiffsDetected, CliStrings.NoDiffsDetectedRC);
            return returnCodes;
        }

        /// <summary>
        /// Prints the list of return codes with their descriptions to the console.
        /// </summary>
        /// <param name="consoleWidth">Width of the console.</param>
        public void PrintReturnCodes(int consoleWidth)
        {            
            Dictionary<string, string> availableReturnCodes = ExtractReturnCodes();

            int maxVerbositySpace = 3;
            int maxReasonSpace = 33;
            // Codes are numbered from 101 in dictionary enumeration order, one per entry.
            int rcValueCounter = 101;

            foreach (KeyValuePair<string, string> returnCode in availableReturnCodes)
            {
                StringBuilder texttoConsole = new StringBuilder();

                // Generating the message description
                string messageDescription =
                    string.Format(rcValueCounter.ToString().Length == 1 ? " {0} - {1}" : "{0} - {1}", rcValueCounter,
                        returnCode.Key);
                // A reason longer than 33 characters gives a negative count, which pads nothing
                // and pushes that row's text right.
                int wordSpace = maxReasonSpace - messageDescription.Length;
                texttoConsole.Append(messageDescription);
                texttoConsole.Append(AddWithSpace(wordSpace));
                texttoConsole.Append(": ");

                // Split the list of supported codes to multiple strings to occupy more space, based on the available space
                // for printing out the console
                StringCollection lines = new StringCollection();
                // Text column width after the 33-character reason column, the 3-character
                // verbosity space and 1 more; e.g. a console width of 80 leaves 80 - 33 - 3 - 1 =
                // 43 characters. The console must be wider than 37 so this stays positive.
                int lineWidth = consoleWidth - maxReasonSpace - maxVerbositySpace - 1;
                SplitTextToLines(lines, returnCode.Value, lineWidth);
                // The description must produce at least one line; an empty one adds none.
                texttoConsole.Append(lines[0]);
                if (lines.Count > 1)
                {
                    for (int i = 1; i < lines.Count; i++)
                    {
                        texttoConsole.Append("\n");
                        // Indent continuation lines by 33 + 2 so they line up under the text
                        // following ": ".
                        texttoConsole.Append(AddWithSpace(maxReasonSpace + 2));
                        texttoConsole.Append(lines[i]);
                    }
                }

                Console.WriteLine(texttoConsole.ToString());
                rcValueCounter++;
            }
        }

        /// <summary>
        /// Adds with space specified number of whitespaces to format the console output
        /// </summary>
        /// <param name="numberOfWhiteSpaces">The number of white spaces.</param>
        private static string AddWithSpace(int numberOfWhiteSpaces)
        {
            StringBuilder whiteSpaces = new StringBuilder();

            for (int i = 0; i < numberOfWhiteSpaces; i++)
            {
                whiteSpaces.Append(" ");
            }

            return whiteSpaces.ToString();
        }

        /// <summary>
        /// Splits the text to lines.
        /// </summary>
        /// <param name="lines">The lines.</param>
        /// <param name="text">The text.</param>
        /// <param name="lineWidth">Width of the line.</param>
        private static void SplitTextToLines(StringCollection lines, string text, int lineWidth)
        {
            string[] words = text.Split(' ');
            StringBuilder line = new StringBuilder();
            foreach (string word in words)
            {
                // Start a new line when the next word plus its separating space would exceed the
                // width; an empty line is never emitted.
                if (line.Length > 0 && ((line.Length > lineWidth) || ((line.Length + word.Length + 1) > lineWidth)))
                {
                    lines.Add(line.ToString());
                    line.Length = 0;
                }

                if (line.Length > 0)
                {
                    line.Append(' ');
                }

                string checkWord = word;
                // A word longer than a whole line is cut into lineWidth-sized pieces; only the
                // remainder continues the current line.
                while (checkWord.Length > lineWidth)
                {
                    lines.Add(checkWord.Substring(0, lineWidth));
                    checkWord = checkWord.Substring(lineWidth);
                }

                line.Append(checkWord);
            }

            if (line.Length > 0)
            {
                lines.Add(line.ToString());
            }
        }
	}
}
