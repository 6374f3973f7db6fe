// Stand-in for SelsaRen.Common.Cli (the maker's command-line framework, not available): exit codes.
namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// Exit codes of the command-line framework (0 is success). The product adds its own: 6 a missing
    /// dependent switch, 7 a bad value, 9 a missing file or folder, 11 an unsupported server.
    /// </summary>
    public enum ErrCode
    {
        /// <summary>An unexpected error; the message says what.</summary>
        ERR_GENERAL = 1,

        /// <summary>An argument that is no known switch.</summary>
        ERR_UNKNOWN_SWITCH = 2,

        /// <summary>Two switches that cannot be used together (the same code as the product's missing dependent switch).</summary>
        ERR_INCOMPATIBLE_SWITCHES = 6,

        /// <summary>A missing, unknown or unexpected switch value (the same code as the product's bad values).</summary>
        ERR_INVALID_VALUE = 7,

        /// <summary>The compared scripts or folders are equal (with /return_error_code_on_equal).</summary>
        ERR_CMP_EQUALS = 101,
    }
}
