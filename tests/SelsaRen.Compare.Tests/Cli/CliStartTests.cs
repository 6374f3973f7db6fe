/*
 * Runs the command line through TestEnvironment.RunCli and checks the exit code and console output
 * for two cases: the help switch and argument sets that must be refused. Each test starts its own
 * run and shares no state with the others.
 */
using SelsaRen.Compare.Properties;
using Xunit;

namespace SelsaRen.Compare.Tests.Cli
{
    /// <summary>The command-line start: help and refused use.</summary>
    public class CliStartTests
    {
        [Fact]
        public void HelpListsCategoriesSwitchesValuesAndReturnCodes()
        {
            // The help run must exit with 0. Its output must show every option category, a sample
            // switch pair, a mode value with its short form, a dependency note and the return
            // codes, including 101.
            var (code, output) = TestEnvironment.RunCli("/?");

            Assert.Equal(0, code);
            foreach (string text in new[] { CliStrings.ConnectionOptions, CliStrings.SpecificOptions, CliStrings.ScriptComparisonOptions,
                CliStrings.FolderComparisonOptions, CliStrings.MergeAndSynchronizeOptions, "Additional" })
            {
                // Long category texts are wrapped, so their start is enough.
                Assert.Contains(text.Substring(0, System.Math.Min(40, text.Length)), output);
            }
            Assert.Contains("/ls, /left_script", output);
            Assert.Contains("Character (c)", output);
            Assert.Contains("The Author and Legal values must be used", output);
            Assert.Contains("101", output);
            Assert.Contains(CliStrings.NoDiffsDetected, output);
        }

        /// <summary>
        /// Each row pairs an expected exit code with its arguments. An unknown switch gives 2 and
        /// an unusable value gives 7. Switch combinations that do not fit together give 6, such as
        /// a left script with a left folder, /auth without an output element, or /fst without a
        /// size limit.
        /// </summary>
        [Theory]
        [InlineData(2, "/nosuch:1")]
        [InlineData(7, "/cm:x")]
        [InlineData(6, "/ls:a.sql", "/lf:dir")]
        [InlineData(6, "/ls:a.sql", "/rs:b.sql", "/auth:me")]
        [InlineData(6, "/lf:a", "/rf:b", "/fst:KB")]
        public void WrongUseIsRefusedWithACode(int expected, params string[] args)
        {
            var (code, output) = TestEnvironment.RunCli(args);

            Assert.Equal(expected, code);
            // A refused run must stop before comparing, so the completion message must be absent.
            Assert.DoesNotContain(CliStrings.ComparisonCompleted, output);
        }
    }
}
