/*
 * Declares the command-line switches of the comparison tool. They cover two sources (scripts,
 * database connections or folders), report output, script and folder comparison settings, and
 * merge and synchronization. Switch objects are created as field initializers, so they all exist
 * before the constructor body runs. The constructor then records which switches exclude each
 * other, sets the help text for output_elements, and places every switch into a named help
 * category. Callers read each switch through its property after the command line has been applied,
 * checking IsApplied and the switch value. IsOnlyHtmlToHelpApplied combines one inherited switch
 * with the six source switches to detect a run that only asks for HTML help.
 */
using SelsaRen.Common.Cli;
using SelsaRen.Compare.Classes.Enums;
using SelsaRen.Compare.Properties;
using System;
using System.Collections.Specialized;

namespace SelsaRen.Compare.Classes.Cli
{
    /// <summary>
    /// Extends CliSwitchCollection, so lookup by name (the indexer), AddCategory and GetCategory
    /// come from the base class. This class only defines, groups and links its own switches.
    /// </summary>
    public class CliSwitches : CliSwitchCollection
    {
        #region Nested types

        /// <summary>
        /// Values accepted by comparison_mode. Each value can also be given by its CliAlias, for
        /// example "l" for Line.
        /// </summary>
        internal enum ComparisonModeEnum
        {
            [CliAlias("c")]
            Character = 0,

            [CliAlias("l")]
            Line = 1,

            [CliAlias("b")]
            Block = 2,

            /// <summary>
            /// Default is an alias of Line (value 1), not a fourth mode, so "dft" and "l" select
            /// the same numeric value. Changing Line's number changes Default with it.
            /// </summary>
            [CliAlias("dft")]
            [CliDescription("DefaultComparisonModeDesc", typeof(CliStrings))]
            Default = Line,
        }

        /// <summary>
        /// Flags enum for ignore_options: every named option is a distinct power of two, so options
        /// combine bitwise. For example, Ansi plus Comments gives 1 | 8 = 9, and all ten options
        /// together give 1023.
        /// </summary>
        [Flags]
        internal enum IgnoreScriptingOptionsEnum
        {
            [CliAlias("n")]
            None = 0,

            [CliAlias("a")]
            Ansi = 1,

            [CliAlias("auth")]
            Authorization = 2,

            [CliAlias("c")]
            Collations = 4,

            [CliAlias("com")]
            Comments = 8,

            [CliAlias("cn")]
            ConstraintNames = 16,

            [CliAlias("f")]
            Filegroups = 32,

            [CliAlias("i")]
            Indexes = 64,

            [CliAlias("le")]
            LockEscalation = 128,

            [CliAlias("p")]
            Permissions = 256,

            [CliAlias("we")]
            WithEncryption = 512,

            /// <summary>
            /// Default equals None (0), so choosing "dft" or "n" ignores nothing. As a flag
            /// combination, 0 adds no bits to any other value.
            /// </summary>
            [CliAlias("dft")]
            [CliDescription("DefaultIgnoreOptionsDesc", typeof(CliStrings))]
            Default = None,
        }

        /// <summary>
        /// Flags enum for output_elements: Author (1), Legal (2) and DateTime (4) can be combined,
        /// for example Author plus DateTime gives 5.
        /// </summary>
        [Flags]
        internal enum OutputElementsEnum
        {
            [CliAlias("n")]
            None = 0,

            [CliAlias("a")]
            Author = 1,

            [CliAlias("l")]
            Legal = 2,

            [CliAlias("dt")]
            DateTime = 4,

            /// <summary>
            /// Default equals None (0), which is also the default value passed when
            /// m_outputElements is built.
            /// </summary>
            [CliAlias("dft")]
            [CliDescription("DefaultOutputElementsDesc", typeof(CliStrings))]
            Default = None,
        }

        /// <summary>
        /// The only output type; its value is 0 and its alias is "h". The member keeps its
        /// lowercase name because that name is the switch's default value below.
        /// </summary>
        internal enum OutputTypeEnum
        {
            [CliAlias("h")]
            html,
        }

        #endregion

        #region Fields

        /// <summary>
        /// Category fields stay null until the constructor calls AddCategory; each one holds the
        /// group its switches were added to.
        /// </summary>
        private CliCategory m_connectionCategory;

        /// <summary>
        /// Every switch is built with a short name first, then a long name, then a help
        /// description. Enum switches add the enum type and a default value after these.
        /// </summary>
        private CliStringSwitch m_author = new CliStringSwitch("auth", "author", CliStrings.Author_SwitchDescription);
        private CliBooleanSwitch m_backupfolder = new CliBooleanSwitch("bf", "backup_folder", "Backups folder that will be synchronized before the synchronization");
        private CliStringSwitch m_backuppath = new CliStringSwitch("bp", "backup_path", "Folder path for the backup folder. Note: This switch must be used together with the /backup_folder switch");
        private CliBooleanSwitch m_compareHiddenFiles = new CliBooleanSwitch("chf", "compare_hidden_files", "Include hidden files in the folder comparison");
        /// <summary>
        /// Uses ComparisonModeEnum.Line as its default, which is the same value as
        /// ComparisonModeEnum.Default.
        /// </summary>
        private CliEnumSwitch m_comparisonMode = new CliEnumSwitch("cm", "comparison_mode", CliStrings.ComparisonMode_SwitchDescription,typeof(ComparisonModeEnum), ComparisonModeEnum.Line);
        private CliStringSwitch m_contextLeft = new CliStringSwitch("cl", "contextLeft", "context left");
        private CliStringSwitch m_contextRight = new CliStringSwitch("cr", "contextRight", "context right");
        private CliStringSwitch m_database1 = new CliStringSwitch("d1", "database1", CliStrings.Database1_SwitchDescription);
        private CliStringSwitch m_database2 = new CliStringSwitch("d2", "database2", CliStrings.Database2_SwitchDescription);
        private CliStringSwitch m_ignoreBiggerThan = new CliStringSwitch("ibt", "ignore_bigger_than", "Ignore files bigger than specified size");
        private CliStringSwitch m_ignoreExtension = new CliStringSwitch("ige", "ignore_extension", "Ignore files with specified extensions");
        /// <summary>
        /// Unit for ignore_bigger_than, drawn from the FileSizeType enum with MB as the default.
        /// The size itself comes in as a plain string through m_ignoreBiggerThan.
        /// </summary>
        private CliEnumSwitch m_ignoreFileSizeType = new CliEnumSwitch("fst", "file_size_type", CliStrings.FileSizeType_SwitchDescription, typeof(FileSizeType), FileSizeType.MB);
        /// <summary>
        /// Defaults to None, so no scripting option is ignored unless the switch is applied.
        /// </summary>
        private CliEnumSwitch m_ignoreScriptingOptions = new CliEnumSwitch("io", "ignore_options", CliStrings.IgnoreScriptingOptions_SwitchDescription, typeof(IgnoreScriptingOptionsEnum), IgnoreScriptingOptionsEnum.None);
        private CliCategory m_folderComparisonOptions;
        private CliStringSwitch m_leftFolder = new CliStringSwitch("lf", "left_folder", CliStrings.LeftFolder_SwitchDescription);
        private CliStringSwitch m_leftScript = new CliStringSwitch("ls", "left_script", CliStrings.LeftScript_SwitchDescription);
        private CliStringSwitch m_legal = new CliStringSwitch("leg", "legal", CliStrings.Legal_SwitchDescription);
        private CliBooleanSwitch m_merge = new CliBooleanSwitch("m", "merge", CliStrings.Merge_SwitchDescription, true);
        private CliStringSwitch m_mergePath = new CliStringSwitch("mp", "merge_path", CliStrings.MergePath_SwitchDescription);
        private CliCategory m_mergeAndSynchronizeOptions;
        private CliStringSwitch m_objectName1 = new CliStringSwitch("o1", "object1", CliStrings.Object1_SwitchDescription);
        private CliStringSwitch m_objectName2 = new CliStringSwitch("o2", "object2", CliStrings.Object2_SwitchDescription);
        private CliStringSwitch m_objectType1 = new CliStringSwitch("t1", "type1", CliStrings.Type1_SwitchDescription);
        private CliStringSwitch m_objectType2 = new CliStringSwitch("t2", "type2", CliStrings.Type2_SwitchDescription);
        private CliCategory m_outputCategory;
        /// <summary>
        /// Built as a CliEnumSwitchCompare but exposed through the OutputElements property as a
        /// CliEnumSwitch.
        /// </summary>
        private CliEnumSwitchCompare m_outputElements = new CliEnumSwitchCompare("oe", "output_elements", CliStrings.OutputElements_SwitchDescription,typeof(OutputElementsEnum), OutputElementsEnum.None);
        private CliStringSwitch m_outputName = new CliStringSwitch("on", "output_name", CliStrings.OutputName_SwitchDescription);
        /// <summary>
        /// The object initializer sets PrintArgumentsCanBeCombined to false here. For
        /// m_outputElements the same flag is set later, in the constructor.
        /// </summary>
        private CliEnumSwitchCompare m_outputType = new CliEnumSwitchCompare("ot", "output_type", CliStrings.OutputType_SwitchDescription, typeof(OutputTypeEnum), OutputTypeEnum.html) { PrintArgumentsCanBeCombined = false };
        private CliStringSwitch m_pass1 = new CliStringSwitch("p1", "password1", CliStrings.Password1_SwitchDescription);
        private CliStringSwitch m_pass2 = new CliStringSwitch("p2", "password2", CliStrings.Password2_SwitchDescription);
        private CliStringSwitch m_project = new CliStringSwitch("pr", "project", CliStrings.Project_SwitchDescription);
        private CliBooleanSwitch m_returnErrorCodeOnEqual = new CliBooleanSwitch("rece", "return_error_code_on_equal", CliStrings.Rece_SwitchDescription, false);
        private CliCategory m_scriptComparisonOptions;
        private CliStringSwitch m_rightFolder = new CliStringSwitch("rf", "right_folder", CliStrings.RightFolder_SwitchDescription);
        private CliStringSwitch m_rightScript = new CliStringSwitch("rs", "right_script", CliStrings.RightScript_SwitchDescription);
        private CliBooleanSwitch m_separateCss = new CliBooleanSwitch("sc", "separate_css", CliStrings.SeparateCSS_SwitchDescription);
        /// <summary>
        /// Both server switches get "(local)" as a fourth constructor argument, which no other
        /// string switch here receives.
        /// </summary>
        private CliStringSwitch m_server1 = new CliStringSwitch("s1", "server1", CliStrings.Server1_SwitchDescription, "(local)" );
        private CliStringSwitch m_server2 = new CliStringSwitch("s2", "server2", CliStrings.Server2_SwitchDescription, "(local)");
        private CliBooleanSwitch m_showDiffOnly = new CliBooleanSwitch("sdo", "show_different_only", "Show different files only");
        private CliBooleanSwitch m_syncLeft = new CliBooleanSwitch("sl", "sync_left", "Synchronizes all files from right to left folder");
        private CliBooleanSwitch m_syncRight = new CliBooleanSwitch("sr", "sync_right", "Synchronizes all files from left to right folder");
        private CliStringSwitch m_user1 = new CliStringSwitch("u1", "user1", CliStrings.Username1_SwitchDescription);
        private CliStringSwitch m_user2 = new CliStringSwitch("u2", "user2", CliStrings.Username2_SwitchDescription);
        /// <summary>
        /// Side-1 and side-2 variants of the "activedirectory" boolean switch. Each script or
        /// folder switch that excludes a side's user and password also excludes that side's ad
        /// switch.
        /// </summary>
        private CliBooleanSwitch m_AD1 = new CliBooleanSwitch("ad1", "activedirectory1", CliStrings.ActiveDirectory1Desc);
        private CliBooleanSwitch m_AD2 = new CliBooleanSwitch("ad2", "activedirectory2", CliStrings.ActiveDirectory2Desc);
        #endregion

        #region .ctor

        /// <summary>
        /// SetIncompatibleSwitches runs first, using the switch objects from the field
        /// initializers. left_script excludes the side-1 server, database, user, password, ad, type
        /// and object switches, plus both folder switches. right_script excludes the same switches
        /// for side 2, plus both folder switches. Each folder switch excludes both scripts and all
        /// side-1 and side-2 connection switches. Script-versus-script and folder-versus-folder
        /// pairs are not registered.
        /// </summary>
        public CliSwitches()
        {
            // Set incompatible switches
            SetIncompatibleSwitches();

            // Set output options
            m_outputElements.PrintArgumentsCanBeCombined = false;

            // A new StringCollection is assigned before the two Add calls, so the help text after
            // output_elements holds exactly these two lines, in this order.
            m_outputElements.PostHelpMessage = new StringCollection();
            m_outputElements.PostHelpMessage.Add(string.Format("Note: {0}", CliStrings.ArgumentsCanBeCombined));        
            m_outputElements.PostHelpMessage.Add("The Author and Legal values must be used together with the /author and /legal switches");
            
            // Connection switches
            m_connectionCategory = AddCategory(CliStrings.ConnectionOptions, CliStrings.ConnectionOptions);
            // Connection category: the two script switches, server, database, user, password, ad,
            // type and object for each side, and the two folder switches. The left and right
            // switches are listed in pairs.
            m_connectionCategory.AddRange(new CliSwitch[]{ m_leftScript, m_rightScript, m_server1, m_server2,
                    m_database1, m_database2, m_user1, m_user2, m_pass1, m_pass2, m_AD1, m_AD2, m_objectType1,
                    m_objectType2, m_objectName1, m_objectName2, m_leftFolder, m_rightFolder});

            // Comparison output options
            m_outputCategory = AddCategory(CliStrings.SpecificOptions, CliStrings.SpecificOptions);
            // Output category under SpecificOptions, which also holds the two context switches.
            // Those are hidden at the end of the constructor.
            m_outputCategory.AddRange(new CliSwitch[]{ m_project, m_outputType, m_outputName, m_outputElements, 
                m_author, m_legal, m_separateCss, m_contextLeft, m_contextRight });

            // Script comparison options
            m_scriptComparisonOptions = AddCategory(CliStrings.ScriptComparisonOptions, CliStrings.ScriptComparisonOptions);
            // Script comparison category with two enum switches: comparison_mode (a single choice)
            // and ignore_options (combinable flags).
            m_scriptComparisonOptions.AddRange(new CliSwitch[]{  m_comparisonMode, m_ignoreScriptingOptions });

            // Folder comparison options
            m_folderComparisonOptions = AddCategory(CliStrings.FolderComparisonOptions, CliStrings.FolderComparisonOptions);
            // Folder comparison category. ignore_bigger_than and file_size_type sit together here
            // because together they give the size limit and its unit.
            m_folderComparisonOptions.AddRange(new CliSwitch[]{m_compareHiddenFiles, m_showDiffOnly, m_ignoreBiggerThan, m_ignoreFileSizeType, m_ignoreExtension});

            // Merge and synchronize
            m_mergeAndSynchronizeOptions = AddCategory(CliStrings.MergeAndSynchronizeOptions, CliStrings.MergeAndSynchronizeOptions);
            // Merge and synchronization category, including the backup switches whose descriptions
            // require backup_path to be used with backup_folder.
            m_mergeAndSynchronizeOptions.AddRange(new CliSwitch[]{ m_merge, m_mergePath, m_syncRight, m_syncLeft, m_backupfolder, m_backuppath});
            
            // Add the return_error_code_on_equal switch to the additional category
            this.GetCategory("Additional").Add(m_returnErrorCodeOnEqual);

            // Hide context switches
            m_contextLeft.Hidden = true;
            // Both context switches are hidden after they were added to the output category, so
            // they stay registered but are flagged as hidden.
            m_contextRight.Hidden = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get-only, like ComparisonMode, IgnoreScriptingOptions, Legal, MergePath, OutputElements,
        /// OutputName, OutputType and ReturnErrorCodeOnEqual. These always return the instance
        /// created in the field initializer.
        /// </summary>
        public CliStringSwitch Author
        {
            get
            {
                return this.m_author;
            }
        }

        /// <summary>
        /// The setter only reassigns the field. It does not register the new object with a category
        /// or with any incompatibility rule, and this holds for every setter below.
        /// </summary>
        public CliBooleanSwitch BackupFolder
        {
            get
            {
                return m_backupfolder;
            }
            set
            {
                m_backupfolder = value;
            }
        }

        /// <summary>
        /// Gives the folder path for backup_folder. The pairing of the two switches appears only in
        /// the description text, not in SetIncompatibleSwitches.
        /// </summary>
        public CliStringSwitch BackupPath
        {
            get
            {
                return m_backuppath;
            }
            set
            {
                m_backuppath = value;
            }

        }
        

        public CliBooleanSwitch CompareHiddenFiles
        {
            get
            {
                return this.m_compareHiddenFiles;
            }
            set
            {
                this.m_compareHiddenFiles = value;
            }
        }

        /// <summary>
        /// Returns the comparison_mode switch, whose value is a ComparisonModeEnum member with Line
        /// as the default.
        /// </summary>
        public CliEnumSwitch ComparisonMode
        {
            get
            {
                return this.m_comparisonMode;
            }
        }

        /// <summary>
        /// Hidden switch; the setter can swap the object, but the Hidden flag was set on the
        /// instance that existed when the constructor ran.
        /// </summary>
        public CliStringSwitch ContextLeft
        {
            get
            {
                return this.m_contextLeft;
            }
            set
            {
                this.m_contextLeft = value;
            }
        }

        public CliStringSwitch ContextRight
        {
            get
            {
                return this.m_contextRight;
            }
            set
            {
                this.m_contextRight = value;
            }
        }

        public CliStringSwitch Database1
        {
            get
            {
                return this.m_database1;
            }
            set
            {
                this.m_database1 = value;
            }
        }

        public CliStringSwitch Database2
        {
            get
            {
                return this.m_database2;
            }
            set
            {
                this.m_database2 = value;
            }
        }

        /// <summary>
        /// The value is returned as a raw string; pair it with IgnoreFileSizeType to get the unit.
        /// </summary>
        public CliStringSwitch IgnoreBiggerThan
        {
            get
            {
                return this.m_ignoreBiggerThan;
            }
            set
            {
                this.m_ignoreBiggerThan = value;
            }
        }

        public CliStringSwitch IgnoreExtension
        {
            get
            {
                return this.m_ignoreExtension;
            }
            set
            {
                this.m_ignoreExtension = value;
            }
        }

        /// <summary>
        /// Returns the unit switch, whose default is FileSizeType.MB.
        /// </summary>
        public CliEnumSwitch IgnoreFileSizeType
        {
            get
            {
                return this.m_ignoreFileSizeType;
            }
            set
            {
                this.m_ignoreFileSizeType = value;
            }
        }

        /// <summary>
        /// The value is a combination of IgnoreScriptingOptionsEnum flags. A caller tests a single
        /// option with a bitwise AND, for example 9 &amp; 8 is non-zero, so Comments is ignored.
        /// </summary>
        public CliEnumSwitch IgnoreScriptingOptions
        {
            get
            {
                return this.m_ignoreScriptingOptions;
            }
        }

        /// <summary>
        /// LeftFolder and RightFolder are set up as mutually exclusive with both scripts and all
        /// connection switches. LeftFolder is also one of the six switches checked by
        /// IsOnlyHtmlToHelpApplied.
        /// </summary>
        public CliStringSwitch LeftFolder
        {
            get
            {
                return this.m_leftFolder;
            }
            set
            {
                this.m_leftFolder = value;
            }
        }

        public CliStringSwitch LeftScript
        {
            get
            {
                return this.m_leftScript;
            }
            set
            {
                this.m_leftScript = value;
            }
        }

        /// <summary>
        /// Per the output_elements help text, this switch goes with the Legal flag of
        /// OutputElements; no incompatibility rule links them.
        /// </summary>
        public CliStringSwitch Legal
        {
            get
            {
                return this.m_legal;
            }
        }

        public CliBooleanSwitch Merge
        {
            get
            {
                return m_merge;
            }
            set
            {
                 m_merge = value;
            }
        }

        /// <summary>
        /// Get-only path switch in the merge category, next to the boolean Merge switch.
        /// </summary>
        public CliStringSwitch MergePath
        {
            get
            {
                return this.m_mergePath;
            }
        }

        public CliStringSwitch ObjectName1
        {
            get
            {
                return this.m_objectName1;
            }
            set
            {
                this.m_objectName1 = value;
            }
        }

        public CliStringSwitch ObjectName2
        {
            get
            {
                return this.m_objectName2;
            }
            set
            {
                this.m_objectName2 = value;
            }
        }

        public CliStringSwitch ObjectType1
        {
            get
            {
                return this.m_objectType1;
            }
            set
            {
                this.m_objectType1 = value;
            }
        }

        public CliStringSwitch ObjectType2
        {
            get
            {
                return this.m_objectType2;
            }
            set
            {
                this.m_objectType2 = value;
            }
        }

        /// <summary>
        /// The returned object is a CliEnumSwitchCompare, whose help text was customised in the
        /// constructor.
        /// </summary>
        public CliEnumSwitch OutputElements
        {
            get
            {
                return this.m_outputElements;
            }
        }

        public CliStringSwitch OutputName
        {
            get
            {
                return this.m_outputName;
            }
        }

        /// <summary>
        /// OutputTypeEnum has one value, so this switch's value is always html unless the parsing
        /// code allows other input.
        /// </summary>
        public CliEnumSwitch OutputType
        {
            get
            {
                return this.m_outputType;
            }
        }

        public CliStringSwitch Password1
        {
            get
            {
                return this.m_pass1;
            }
            set
            {
                this.m_pass1 = value;
            }
        }

        public CliStringSwitch Password2
        {
            get
            {
                return this.m_pass2;
            }
            set
            {
                this.m_pass2 = value;
            }
        }

        public CliStringSwitch Project
        {
            get
            {
                return this.m_project;
            }
            set
            {
                this.m_project = value;
            }
        }

        /// <summary>
        /// Placed in the "Additional" category obtained through GetCategory, not in one of the five
        /// categories created by this constructor.
        /// </summary>
        public CliBooleanSwitch ReturnErrorCodeOnEqual
        {
            get
            {
                return this.m_returnErrorCodeOnEqual;
            }
        }

        public CliStringSwitch RightFolder
        {
            get
            {
                return this.m_rightFolder;
            }
            set
            {
                this.m_rightFolder = value;
            }
        }

        public CliStringSwitch RightScript
        {
            get
            {
                return this.m_rightScript;
            }
            set
            {
                this.m_rightScript = value;
            }
        }

        public CliStringSwitch Server1
        {
            get
            {
                return this.m_server1;
            }
            set
            {
                this.m_server1 = value;
            }
        }

        public CliStringSwitch Server2
        {
            get
            {
                return this.m_server2;
            }
            set
            {
                this.m_server2 = value;
            }
        }

        public CliBooleanSwitch ShowDiffOnly
        {
            get
            {
                return this.m_showDiffOnly;
            }
            set
            {
                this.m_showDiffOnly = value;
            }
        }

        public CliBooleanSwitch SyncLeft
        {
            get
            {
                return this.m_syncLeft;
            }
            set
            {
                this.m_syncLeft = value;
            }
        }

        public CliBooleanSwitch SyncRight
        {
            get
            {
                return this.m_syncRight;
            }
            set
            {
                this.m_syncRight = value;
            }
        }

        public CliStringSwitch User1
        {
            get
            {
                return this.m_user1;
            }
            set
            {
                this.m_user1 = value;
            }
        }

        public CliStringSwitch User2
        {
            get
            {
                return this.m_user2;
            }
            set
            {
                this.m_user2 = value;
            }
        }

        /// <summary>
        /// ad1 is excluded by left_script, left_folder and right_folder; ad2 is excluded by
        /// right_script and both folder switches.
        /// </summary>
        public CliBooleanSwitch ActiveDirectory1
        {
            get
            {
                return m_AD1;
            }
            set
            {
                m_AD1 = value;
            }
        }

        public CliBooleanSwitch ActiveDirectory2
        {
            get
            {
                return m_AD2;
            }
            set
            {
                m_AD2 = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns true only when the help_to_html switch exists and is applied, and none of the
        /// six source switches (left/right script, left/right folder, database1/database2) is
        /// applied. For example, applying hth alone gives true, while hth together with database1
        /// gives false.
        /// </summary>
        internal bool IsOnlyHtmlToHelpApplied()
        {
            // The switch is looked up first by its short name, then by its long name. It is not a
            // field of this class, so the result can be null, and that case is checked below.
            CliSwitch htmlToHelp = this["hth"] ?? this["help_to_html"];
            // Server, user, password and object switches are not checked. A run that applies only
            // hth and server1 still counts as help-only.
            bool noAppliedArgs = !LeftScript.IsApplied && !LeftFolder.IsApplied && !Database1.IsApplied &&
                !RightScript.IsApplied && !RightFolder.IsApplied && !Database2.IsApplied;

            // The null check comes first, so a missing help_to_html switch yields false instead of
            // an exception.
            return (htmlToHelp != null && htmlToHelp.IsApplied) && noAppliedArgs;
        }

        #endregion

        // Sets incompatible switches
        private void SetIncompatibleSwitches()
        {
            // left_script is incompatible with server1
            m_leftScript.AddIncompatibleSwitch(m_server1);

            // left_script is incompatible with database1
            m_leftScript.AddIncompatibleSwitch(m_database1);

            // left_script is incompatible with user1
            m_leftScript.AddIncompatibleSwitch(m_user1);

            // left_script is incompatible with password1
            m_leftScript.AddIncompatibleSwitch(m_pass1);

            // left_script is incompatible with activedirectory1
            m_leftScript.AddIncompatibleSwitch(m_AD1);

            // left_script is incompatible with type1
            m_leftScript.AddIncompatibleSwitch(m_objectType1);

            // left_script is incompatible with object1
            m_leftScript.AddIncompatibleSwitch(m_objectName1);

            // left_script is incompatible with left_folder
            m_leftScript.AddIncompatibleSwitch(m_leftFolder);

            // left_script is incompatible with right_folder
            m_leftScript.AddIncompatibleSwitch(m_rightFolder);

            // right_script is incompatible with server2
            m_rightScript.AddIncompatibleSwitch(m_server2);

            // right_script is incompatible with database2
            m_rightScript.AddIncompatibleSwitch(m_database2);

            // right_script is incompatible with user2
            m_rightScript.AddIncompatibleSwitch(m_user2);

            // right_script is incompatible with password2
            m_rightScript.AddIncompatibleSwitch(m_pass2);

            // right_script is incompatible with activedirectory2
            m_rightScript.AddIncompatibleSwitch(m_AD2);

            // right_script is incompatible with type2
            m_rightScript.AddIncompatibleSwitch(m_objectType2);

            // right_script is incompatible with object2
            m_rightScript.AddIncompatibleSwitch(m_objectName2);

            // right_script is incompatible with left_folder
            m_rightScript.AddIncompatibleSwitch(m_leftFolder);

            // right_script is incompatible with right_folder
            m_rightScript.AddIncompatibleSwitch(m_rightFolder);

            // left_folder is incompatible with left_script
            m_leftFolder.AddIncompatibleSwitch(m_leftScript);

            // left_folder is incompatible with right_script
            m_leftFolder.AddIncompatibleSwitch(m_rightScript);

            // left_folder is incompatible with server1
            m_leftFolder.AddIncompatibleSwitch(m_server1);

            // left_folder is incompatible with database1
            m_leftFolder.AddIncompatibleSwitch(m_database1);

            // left_folder is incompatible with user1
            m_leftFolder.AddIncompatibleSwitch(m_user1);

            // left_folder is incompatible with password1
            m_leftFolder.AddIncompatibleSwitch(m_pass1);

            // left_folder is incompatible with activedirectory1
            m_leftFolder.AddIncompatibleSwitch(m_AD1);

            // left_folder is incompatible with type1
            m_leftFolder.AddIncompatibleSwitch(m_objectType1);

            // left_folder is incompatible with object1
            m_leftFolder.AddIncompatibleSwitch(m_objectName1);

            // left_folder is incompatible with server2
            m_leftFolder.AddIncompatibleSwitch(m_server2);

            // left_folder is incompatible with database2
            m_leftFolder.AddIncompatibleSwitch(m_database2);

            // left_folder is incompatible with user2
            m_leftFolder.AddIncompatibleSwitch(m_user2);

            // left_folder is incompatible with password2
            m_leftFolder.AddIncompatibleSwitch(m_pass2);

            // left_folder is incompatible with activedirectory2
            m_leftFolder.AddIncompatibleSwitch(m_AD2);

            // left_folder is incompatible with type2
            m_leftFolder.AddIncompatibleSwitch(m_objectType2);

            // left_folder is incompatible with object2
            m_leftFolder.AddIncompatibleSwitch(m_objectName2);

            // right_folder is incompatible with left_script
            m_rightFolder.AddIncompatibleSwitch(m_leftScript);

            // right_folder is incompatible with right_script
            m_rightFolder.AddIncompatibleSwitch(m_rightScript);

            // right_folder is incompatible with server1
            m_rightFolder.AddIncompatibleSwitch(m_server1);

            // right_folder is incompatible with database1
            m_rightFolder.AddIncompatibleSwitch(m_database1);

            // right_folder is incompatible with user1
            m_rightFolder.AddIncompatibleSwitch(m_user1);

            // right_folder is incompatible with password1
            m_rightFolder.AddIncompatibleSwitch(m_pass1);

            // right_folder is incompatible with activedirectory1
            m_rightFolder.AddIncompatibleSwitch(m_AD1);

            // right_folder is incompatible with type1
            m_rightFolder.AddIncompatibleSwitch(m_objectType1);

            // right_folder is incompatible with object1
            m_rightFolder.AddIncompatibleSwitch(m_objectName1);

            // right_folder is incompatible with server2
            m_rightFolder.AddIncompatibleSwitch(m_server2);

            // right_folder is incompatible with database2
            m_rightFolder.AddIncompatibleSwitch(m_database2);

            // right_folder is incompatible with user2
            m_rightFolder.AddIncompatibleSwitch(m_user2);

            // right_folder is incompatible with password2
            m_rightFolder.AddIncompatibleSwitch(m_pass2);

            // right_folder is incompatible with activedirectory2
            m_rightFolder.AddIncompatibleSwitch(m_AD2);

            // right_folder is incompatible with type2
            m_rightFolder.AddIncompatibleSwitch(m_objectType2);

            // right_folder is incompatible with object2
            m_rightFolder.AddIncompatibleSwitch(m_objectName2);
        }
    }
}
