namespace SelsaRen.Compare.Classes.Enums
{
    /// <summary>
    /// Defines the default startup action for the application
    /// </summary>
    /// <cliOption description = "Defines the default startup action for the application" aliases="sta">
    ///     <add param="ShowNewProject" aliases="snpj">
    ///         <description>
    ///             <![CDATA[<li>Indicates the start up action: show <b>{<dsName>}</b> window at application start up</li>]]>
    ///             <format>
    ///                 <dsName value ="#Resources:NewProjectStartUpDialogTitle,SelsaRen.Compare.Properties.Strings,SelsaRen.Compare#" />
    ///             </format>
    ///         </description>
    ///     </add>
    ///     <add param="ShowLastProject" aliases="slpj">
    ///         <description>
    ///             <![CDATA[<li>Indicates the start up action: show <b>{<dsName>}</b> window at application start up</li>]]>
    ///             <format>
    ///                 <dsName value ="#Resources:LastProjectStartUpDialogTitle,SelsaRen.Compare.Properties.Strings,SelsaRen.Compare#" />
    ///             </format>
    ///         </description>
    ///     </add>
    ///     <add param="None" aliases="n">
    ///         <description>
    ///             <![CDATA[<li><b>None</b> button doesn't take any action; only Compare toolbar shows at startup</li>]]>
    ///         </description>
    ///     </add>
    /// </cliOption>
    public enum StartupActionType
    {
        /// <summary>
        /// Indicates the start up action: show New Connection dialog at application start up
        /// </summary>
        ShowNewProject,
        /// <summary>
        /// Indicates the start up action: show Open previous project dialog at application start up
        /// </summary>
        ShowLastProject,
        /// <summary>
        /// Indicates the start up action: don't show application start up dialog - only the toolbar will display
        /// </summary>
        None
    }
}
