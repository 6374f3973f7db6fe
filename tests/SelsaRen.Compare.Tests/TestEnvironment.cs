using System;
using System.IO;
using SelsaRen.Compare.Classes;
using SelsaRen.Compare.Classes.Cli;
using Xunit;

// Comparer, Options.Instance and Console.Out are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelsaRen.Compare.Tests
{
    /// <summary>
    /// Shared set-up: a private settings folder (never the user's) and fresh comparison state.
    /// </summary>
    public static class TestEnvironment
    {
        private static readonly string s_root = Path.Combine(Path.GetTempPath(), "selsaren-tests-" + Guid.NewGuid().ToString("N"));

        static TestEnvironment()
        {
            // Mono builds ApplicationData from XDG_CONFIG_HOME, so the settings land in the temp root.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(s_root, "config"));
            // ... and LocalApplicationData (the add-in's log folder) from XDG_DATA_HOME.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(s_root, "data"));
            Directory.CreateDirectory(s_root);
        }

        /// <summary>Makes a new empty folder under the test root.</summary>
        public static string NewFolder(string name = null)
        {
            string path = Path.Combine(s_root, name ?? Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Writes a file (creating its folder) and returns its path.</summary>
        public static string WriteFile(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Clears both sides of the comparison and reloads default settings.</summary>
        public static void Reset()
        {
            Comparer.LeftDatasource = Comparer.RightDatasource = string.Empty;
            Comparer.LeftScript = Comparer.RightScript = string.Empty;
            if (File.Exists(Utils.OptionsFilename))
            {
                File.Delete(Utils.OptionsFilename);
            }
            Options.ReloadInstance();
        }

        /// <summary>
        /// Runs the command-line program as its Main does and returns the exit code and console output.
        /// </summary>
        public static (int Code, string Output) RunCli(params string[] args)
        {
            Reset();
            Options.IsCli = true;
            TextWriter oldOut = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                int code = new CompareCliProcessor().Run(args);
                return (code, output.ToString());
            }
            finally
            {
                Console.SetOut(oldOut);
            }
        }
    }
}
