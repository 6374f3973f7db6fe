// Stand-in for SelsaRen.Common.Cli (the maker's command-line framework, not available): an error that ends the run.
using System;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// An error that ends the command-line run: CliProcessor.Run writes its message and returns its code.
    /// </summary>
    public class CliException : Exception
    {
        #region .ctor

        /// <summary>Creates the error with the exit code and the message for the console.</summary>
        public CliException(int code, string message)
            : base(message)
        {
            Code = code;
        }

        #endregion

        #region Properties

        /// <summary>The exit code of the run.</summary>
        public int Code { get; }

        #endregion
    }
}
