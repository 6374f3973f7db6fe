using SelsaRen.Compare.Classes.Cli;

namespace SelsaRen.Compare
{
    /// <summary>
    ///     The start of the command-line program.
    /// </summary>
    public static class Program
    {
        /// <summary>
        ///     Runs the command-line processor on the arguments and returns its exit code.
        /// </summary>
        public static int Main(string[] args)
        {
            Options.IsCli = true;
            return new CompareCliProcessor().Run(args);
        }
    }
}
