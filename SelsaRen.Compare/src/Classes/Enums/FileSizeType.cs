using SelsaRen.Common.Cli;
using SelsaRen.Compare.Properties;

namespace SelsaRen.Compare.Classes.Enums
{
    /// <summary>
    /// Defines file size types
    /// </summary>
    /// <cliOption description = "Filetype option parameter" aliases="ftc">
    ///     <add param="Bytes" aliases="b">
    ///         <description>
    ///             <![CDATA[<li>Bytes</li>]]>
    ///         </description>
    ///     </add>
    ///     <add param="KB" aliases="kb">
    ///         <description>
    ///             <![CDATA[<li> KB</li>]]>
    ///         </description>
    ///     </add>
    ///     <add param="MB" aliases="mb">
    ///         <description>
    ///             <![CDATA[<li> MB</li>]]>
    ///         </description>
    ///     </add>
    ///     <add param="DefaultFileSizeTypeAlter" aliases="dft">
    ///         <description localizationResourceName="SelsaRen.Compare.Properties.CliStrings, SelsaRen.Compare" localizationKey="DefaultFileSizeTypeDesc">
    ///             <![CDATA[<li> Default </li>]]>
    ///         </description>
    ///     </add>
    /// </cliOption>
    public enum FileSizeType
    {
        /// <summary>
        /// Bytes 
        /// </summary>
        Byte,
        /// <summary>
        /// Kilobytes 
        /// </summary>
        KB,
        /// <summary>
        /// Megabytes
        /// </summary>
        MB,
        /// <summary>
        /// Gigabyte
        /// </summary>
        GB,
        /// <summary>
        /// Terabyte
        /// </summary>
        TB,
        /// <summary>
        /// Uses current app setting for file size 
        /// </summary>
        [CliAlias("dft")]
        [CliDescription("DefaultFileSizeTypeDesc", typeof(CliStrings))]
        Default
    }
}
