/*
 * Holds the comparison tool's user settings and persists them as XML at
 * Classes.Utils.OptionsFilename through XmlSerializer. Reading Instance the first time calls Load,
 * which deserializes the file or falls back to SetDefaults. Save writes the file back, then copies
 * the three navigation colors into DiffColorCollection.Instance and raises OptionsChanged. Most
 * property setters raise PropertyChanged. Every constructed instance, including ones XmlSerializer
 * creates, binds four of its properties to Configuration.INSTANCE, and those bindings are removed
 * again through RemoveBindings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Serialization;
using SelsaRen.Common.Logging;
using SelsaRen.Common.MergeDiff.Configuration;
using SelsaRen.Common.MergeDiff.UI;
using SelsaRen.Common.MergeDiff.UI.Classes.Enums;
using SelsaRen.Common.MergeDiff.Utils;
using SelsaRen.Common.UI;
using SelsaRen.Compare.Classes.Enums;

namespace SelsaRen.Compare
{
	/// <summary>
	/// XmlSerializer writes only public read/write members, so internal members such as
	/// ExportTemplateMapper and LastUsedOutputIndex, static members and [XmlIgnore] properties
	/// never reach the file.
	/// </summary>
	[Serializable]
	public class Options : INotifyPropertyChanged, IUpdaterOptions, IThemeOptions
	{
		#region static members

		/// <summary>
		/// A public static delegate field, not an event; it is invoked only at the end of a Save
		/// whose write succeeded.
		/// </summary>
		public static EventHandler OptionsChanged;
		/// <summary>
		/// Set from outside; SetDefaults reads it and skips assigning Theme when it is true.
		/// </summary>
		private static bool s_isAddin;
		private static bool s_isCLI;
		/// <summary>
		/// Cached singleton behind Instance; stays null until the first read of Instance or an
		/// explicit assignment.
		/// </summary>
		private static Options s_instance;

		#endregion

		#region fields

		/// <summary>
		/// Like the other two Color fields, this starts as Color.Empty until SetDefaults runs or
		/// the file supplies an HTML color string.
		/// </summary>
		private Color m_additionalDiffColor;
		private bool m_ansiOptions;
		private string m_author = string.Empty;
		private bool m_authorChecked;
		private bool m_authorization;
		private bool m_blockComparison;
		private bool m_charComparison;
		private bool m_collations;
		private bool m_comments;
		private bool m_compareHiddenFiles;
		/// <summary>
		/// These hotkey and checkbox initializers are repeated literally in SetDefaults, so a
		/// change here must be made there as well.
		/// </summary>
		private string m_checkSourceDiffHotKey = "Ctrl+Alt+S";
		private bool m_checkSourceDiffShortcutChecked = true;
		private string m_checkTargetDiffHotKey = "Ctrl+Alt+T";
		private bool m_checkTargetDiffShortcutChecked = true;
		private bool m_constraintNames;
		private bool m_createSeparateCss;
		private bool m_dateAndTimeChecked;
		private string m_defaultOutputFolder = Classes.Utils.DefaultOutputExportFolder;
		private bool m_dontShowRenewal = true;
		private Color m_differentDiffColor;
		/// <summary>
		/// Used by the Encoding getter as the key into Classes.Utils.Encodings; the Encoding setter
		/// stores value.CodePage here.
		/// </summary>
		private int m_encodingCodePage = 1;
		private bool m_filegroups;
		private bool m_findEnabled;
		private bool m_headerChecked;
		private bool m_ignoreFileBiggerThanChecked;
		private bool m_ignoreFileWithExtensionChecked;
		private bool m_indexes;
		private bool m_isMergePanelVisible;
		private string m_lastProjectPath;
		private string m_lastUsedFolderComparisonPath = Classes.Utils.DefaultOutputFolder;
		private Layouts m_layout = new Layouts();
		private bool m_legalChecked;
		private bool m_lineComparison = true;
		private bool m_lockEscalation;
		private int m_maxItemsInRecentFiles = 7;
		private string m_mergeFileNameTemplate = MERGE_FILENAME_TEMPLATE;
		private string m_mergeViewHotKey = "Ctrl+Alt+M";
		private bool m_mergeViewShortcutChecked = true;
		private Color m_missingDiffColor;
		private string m_newComparisonHotKey = "Ctrl+Alt+N";
		private bool m_newComparisonShortcutChecked = true;
		private string m_nextDiffHotKey = "Ctrl+Alt+D";
		private bool m_nextDiffShortcutChecked = true;
		private int m_outputType;
		private bool m_permissions;
		private string m_prevDiffHotKey = "Ctrl+Alt+P";
		private bool m_prevDiffShortcutChecked = true;
		private string m_refreshHotKey = "Ctrl+Alt+R";
		private bool m_refreshShortcutChecked = true;
		private string m_reportFileNameTemplate = HTML_FILENAME_TEMPLATE;
		private string m_restoredDir = Classes.Utils.DefaultOutputFolder;
		private string m_searchHotKey = "Ctrl+Alt+F";
		private bool m_searchShortcutChecked = true;
		private StartupActionType m_startupActionType;
		private string m_exportFolder = Classes.Utils.DefaultOutputExportFolder;
		private bool m_goToShortcutChecked = true;
		private string m_legal = string.Empty;
		private string m_theme;
		private bool m_showDifferentFilesOnly;
		/// <summary>
		/// Semicolon-separated wildcard patterns; applied only while IgnoreFileWithExtensionChecked
		/// is true.
		/// </summary>
		private string m_ignoreFileWithExtension = "*.bak;*.exe;*.dll";
		/// <summary>
		/// Read together with m_ignoreFileBiggerThanSizeType, so the default threshold is 100 MB,
		/// applied only while IgnoreFileBiggerThanChecked is true.
		/// </summary>
		private long m_ignoreFileBiggerThan = 100;
		private FileSizeType m_ignoreFileBiggerThanSizeType = FileSizeType.MB;
		private bool m_withEncryption;
		private bool m_wordWrap;

		/// <summary>
		/// Maps an export kind (HTML_REPORT or MERGE_SCRIPT) to its file name template; rebuilt by
		/// the constructor and SetDefaults, never read from the file.
		/// </summary>
		private Dictionary<string, string> m_exportTemplateMapper;

		/// <summary>
		/// Keys of ExportTemplateMapper and their templates, which are also the defaults of
		/// m_reportFileNameTemplate and m_mergeFileNameTemplate.
		/// </summary>
		internal const string HTML_REPORT = "HTML report";
		internal const string MERGE_SCRIPT = "Merge script";
		internal const string HTML_FILENAME_TEMPLATE = "Comparison_report_%Date%_%Time%";
		internal const string MERGE_FILENAME_TEMPLATE = "Merge_script_%Date%_%Time%";

		#endregion

		#region nonserializable properties

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The first read calls Load and caches the result. Assigning a new value does not remove
		/// the old instance's configuration bindings; ReloadInstance does that first.
		/// </summary>
		public static Options Instance
		{
			get { return s_instance ?? (s_instance = Load()); }
			set { s_instance = value; }
		}

		/// <summary>
		/// Internal, so XmlSerializer skips it; after a load it always holds the two default
		/// templates set by the constructor.
		/// </summary>
		internal Dictionary<string, string> ExportTemplateMapper
		{
			get { return m_exportTemplateMapper; }
			set { m_exportTemplateMapper = value; }
		}

		/// <summary>
		/// Internal and therefore not persisted; every loaded instance starts at 0.
		/// </summary>
		internal int LastUsedOutputIndex { get; set; }
		public static bool IsAddin { get { return s_isAddin; } set { s_isAddin = value; } }
		public static bool IsCli { get { return s_isCLI; } set { s_isCLI = value; } }

		/// <summary>
		/// Color cannot be written directly, so this value is persisted as the string
		/// DeletedColorAsHtml; Load and Save copy it to the DiffLevels.Added navigation color.
		/// </summary>
		[XmlIgnore]
		public Color AdditionalDiffColor
		{
			get { return m_additionalDiffColor; }
			set
			{
				m_additionalDiffColor = value;
				RaisePropertyChanged();
			}
		}

		public bool AnsiOptions
		{
			get { return m_ansiOptions; }
			set
			{
				m_ansiOptions = value;
				RaisePropertyChanged();
			}
		}

		public string Author
		{
			get { return m_author; }
			set
			{
				m_author = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// Unlike most properties here, this setter raises no PropertyChanged, so bound UI is not
		/// told of changes.
		/// </summary>
		public bool AuthorChecked { get { return m_authorChecked; } set { m_authorChecked = value; } }

		public bool Authorization
		{
			get { return m_authorization; }
			set
			{
				m_authorization = value;
				RaisePropertyChanged();
			}
		}

		public bool BlockMode
		{
			get { return m_blockComparison; }
			set
			{
				m_blockComparison = value;
				RaisePropertyChanged();
			}
		}

		public bool CharacterMode
		{
			get { return m_charComparison; }
			set
			{
				m_charComparison = value;
				RaisePropertyChanged();
			}
		}

		public bool CheckForUpdatesAtStartup { get; set; }

		public string CheckSourceDiffHotKey
		{
			get { return m_checkSourceDiffHotKey; }
			set
			{
				m_checkSourceDiffHotKey = value;
				RaisePropertyChanged();
			}
		}

		public bool CheckSourceDiffShortcutChecked
		{
			get { return m_checkSourceDiffShortcutChecked; }
			set
			{
				m_checkSourceDiffShortcutChecked = value;
				RaisePropertyChanged();
			}
		}

		public string CheckTargetDiffHotKey
		{
			get { return m_checkTargetDiffHotKey; }
			set
			{
				m_checkTargetDiffHotKey = value;
				RaisePropertyChanged();
			}
		}

		public bool CheckTargetDiffShortcutChecked
		{
			get { return m_checkTargetDiffShortcutChecked; }
			set
			{
				m_checkTargetDiffShortcutChecked = value;
				RaisePropertyChanged();
			}
		}

		public bool Collations
		{
			get { return m_collations; }
			set
			{
				m_collations = value;
				RaisePropertyChanged();
			}
		}

		public bool Comments
		{
			get { return m_comments; }
			set
			{
				m_comments = value;
				RaisePropertyChanged();
			}
		}

		public bool CompareHiddenFiles
		{
			get { return m_compareHiddenFiles; }
			set
			{
				m_compareHiddenFiles = value;
				RaisePropertyChanged();
			}
		}

		public bool ConstraintNames
		{
			get { return m_constraintNames; }
			set
			{
				m_constraintNames = value;
				RaisePropertyChanged();
			}
		}

		public bool CreateSeparateCssFile
		{
			get { return m_createSeparateCss; }
			set
			{
				m_createSeparateCss = value;
				RaisePropertyChanged();
			}
		}

		public bool DateTimeChecked { get { return m_dateAndTimeChecked; } set { m_dateAndTimeChecked = value; } }

		public string DefaultOutputFolder
		{
			get { return m_defaultOutputFolder; }
			set
			{
				m_defaultOutputFolder = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// Serialized form of AdditionalDiffColor. ColorTranslator.ToHtml turns Color.FromArgb(102,
		/// 153, 51) into "#669933", and FromHtml parses it back when the file is read, so setting
		/// this also raises PropertyChanged for AdditionalDiffColor.
		/// </summary>
		public string DeletedColorAsHtml
		{
			get { return ColorTranslator.ToHtml(AdditionalDiffColor); }
			set { AdditionalDiffColor = ColorTranslator.FromHtml(value); }
		}

		/// <summary>
		/// Serialized form of DifferentDiffColor, which Load and Save copy to the
		/// DiffLevels.Changed navigation color.
		/// </summary>
		public string DifferentColorAsHtml
		{
			get { return ColorTranslator.ToHtml(DifferentDiffColor); }
			set { DifferentDiffColor = ColorTranslator.FromHtml(value); }
		}

		[XmlIgnore]
		public Color DifferentDiffColor
		{
			get { return m_differentDiffColor; }
			set
			{
				m_differentDiffColor = value;
				RaisePropertyChanged();
			}
		}

		public bool DontShowRenewal { get { return m_dontShowRenewal; } set { m_dontShowRenewal = value; } }

		/// <summary>
		/// Not persisted itself; the file keeps EncodingCodePage. The setter raises two
		/// notifications, first "EncodingCodePage" from that property and then "Encoding".
		/// </summary>
		[XmlIgnore]
		public Encoding Encoding
		{
			get { return Classes.Utils.Encodings[EncodingCodePage]; }
			set
			{
				EncodingCodePage = value.CodePage;
				RaisePropertyChanged();
			}
		}

		public int EncodingCodePage
		{
			get { return m_encodingCodePage; }
			set
			{
				m_encodingCodePage = value;
				RaisePropertyChanged();
			}
		}

		public string ExportDirectory
		{
			get { return m_exportFolder; }
			set
			{
				m_exportFolder = value;
				RaisePropertyChanged();
			}
		}

		public bool Filegroups
		{
			get { return m_filegroups; }
			set
			{
				m_filegroups = value;
				RaisePropertyChanged();
			}
		}

		public bool FindEnabled
		{
			get { return m_findEnabled; }
			set
			{
				m_findEnabled = value;
				RaisePropertyChanged();
			}
		}

		public bool GoToShortcutChecked
		{
			get { return m_goToShortcutChecked; }
			set
			{
				m_goToShortcutChecked = value;
				RaisePropertyChanged();
			}
		}

		public bool HeaderChecked
		{
			get { return m_headerChecked; }
			set { m_headerChecked = value; }
		}

		public long IgnoreFileBiggerThan
		{
			get { return m_ignoreFileBiggerThan; }
			set
			{
				m_ignoreFileBiggerThan = value;
				RaisePropertyChanged();
			}
		}

		public bool IgnoreFileBiggerThanChecked
		{
			get { return m_ignoreFileBiggerThanChecked; }
			set
			{
				m_ignoreFileBiggerThanChecked = value;
				RaisePropertyChanged();
			}
		}

		public FileSizeType IgnoreFileBiggerThanSizeType
		{
			get { return m_ignoreFileBiggerThanSizeType; }
			set
			{
				m_ignoreFileBiggerThanSizeType = value;
				RaisePropertyChanged();
			}
		}

		public string IgnoreFileWithExtension
		{
			get { return m_ignoreFileWithExtension; }
			set
			{
				m_ignoreFileWithExtension = value;
				RaisePropertyChanged();
			}
		}

		public bool IgnoreFileWithExtensionChecked
		{
			get { return m_ignoreFileWithExtensionChecked; }
			set
			{
				m_ignoreFileWithExtensionChecked = value;
				RaisePropertyChanged();
			}
		}

		public bool Indexes
		{
			get { return m_indexes; }
			set
			{
				m_indexes = value;
				RaisePropertyChanged();
			}
		}

		public string LastProjectPath
		{
			get { return m_lastProjectPath; }
			set
			{
				m_lastProjectPath = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// Raises no PropertyChanged, unlike most properties in this class.
		/// </summary>
		public string LastUsedFolderComparisonPath
		{
			get { return m_lastUsedFolderComparisonPath; }
			set
			{
				m_lastUsedFolderComparisonPath = value;
			}
		}

		public Layouts Layouts { get { return m_layout; } set { m_layout = value; } }

		public string Legal
		{
			get { return m_legal; }
			set
			{
				m_legal = value;
				RaisePropertyChanged();
			}
		}

		public bool LegalChecked { get { return m_legalChecked; } set { m_legalChecked = value; } }

		public bool LineComparison
		{
			get { return m_lineComparison; }
			set
			{
				m_lineComparison = value;
				RaisePropertyChanged();
			}
		}

		public bool LockEscalation
		{
			get { return m_lockEscalation; }
			set
			{
				m_lockEscalation = value;
				RaisePropertyChanged();
			}
		}

		public int MaxItemsInRecentFiles
		{
			get { return m_maxItemsInRecentFiles; }
			set
			{
				m_maxItemsInRecentFiles = value;
				RaisePropertyChanged();
			}
		}

		public string MergeFileNameTemplate
		{
			get { return m_mergeFileNameTemplate; }
			set
			{
				m_mergeFileNameTemplate = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// Not written to the file; its value is bound to the configuration key
		/// "IsMergePanelVisible" in the constructor instead.
		/// </summary>
		[XmlIgnore]
		public bool MergePanelVisible
		{
			get { return m_isMergePanelVisible; }
			set
			{
				m_isMergePanelVisible = value;
				RaisePropertyChanged();
			}
		}

		public string MergeViewHotKey
		{
			get { return m_mergeViewHotKey; }
			set
			{
				m_mergeViewHotKey = value;
				RaisePropertyChanged();
			}
		}

		public bool MergeViewShortcutChecked
		{
			get { return m_mergeViewShortcutChecked; }
			set
			{
				m_mergeViewShortcutChecked = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// Serialized form of MissingDiffColor, which Load and Save copy to the DiffLevels.Deleted
		/// navigation color.
		/// </summary>
		public string MissingColorAsHtml
		{
			get { return ColorTranslator.ToHtml(MissingDiffColor); }
			set { MissingDiffColor = ColorTranslator.FromHtml(value); }
		}

		[XmlIgnore]
		public Color MissingDiffColor
		{
			get { return m_missingDiffColor; }
			set
			{
				m_missingDiffColor = value;
				RaisePropertyChanged();
			}
		}

		public string NewComparisonHotKey
		{
			get { return m_newComparisonHotKey; }
			set
			{
				m_newComparisonHotKey = value;
				RaisePropertyChanged();
			}
		}

		public bool NewComparisonShortcutChecked
		{
			get { return m_newComparisonShortcutChecked; }
			set
			{
				m_newComparisonShortcutChecked = value;
				RaisePropertyChanged();
			}
		}

		public string NextDiffHotKey
		{
			get { return m_nextDiffHotKey; }
			set
			{
				m_nextDiffHotKey = value;
				RaisePropertyChanged();
			}
		}

		public bool NextDiffShortcutChecked
		{
			get { return m_nextDiffShortcutChecked; }
			set
			{
				m_nextDiffShortcutChecked = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// Plain stored value with no change notification.
		/// </summary>
		public int OutputType
		{
			get { return m_outputType; }
			set { m_outputType = value; }
		}

		public bool Permissions
		{
			get { return m_permissions; }
			set
			{
				m_permissions = value;
				RaisePropertyChanged();
			}
		}

		public string PrevDiffHotKey
		{
			get { return m_prevDiffHotKey; }
			set
			{
				m_prevDiffHotKey = value;
				RaisePropertyChanged();
			}
		}

		public bool PrevDiffShortcutChecked
		{
			get { return m_prevDiffShortcutChecked; }
			set
			{
				m_prevDiffShortcutChecked = value;
				RaisePropertyChanged();
			}
		}

		public string RefreshHotKey
		{
			get { return m_refreshHotKey; }
			set
			{
				m_refreshHotKey = value;
				RaisePropertyChanged();
			}
		}

		public bool RefreshShortcutChecked
		{
			get { return m_refreshShortcutChecked; }
			set
			{
				m_refreshShortcutChecked = value;
				RaisePropertyChanged();
			}
		}

		public string ReportFileNameTemplate
		{
			get { return m_reportFileNameTemplate; }
			set
			{
				m_reportFileNameTemplate = value;
				RaisePropertyChanged();
			}
		}

		public string RestoredDir
		{
			get { return m_restoredDir; }
			set { m_restoredDir = value; }
		}

		public string SearchHotKey
		{
			get { return m_searchHotKey; }
			set
			{
				m_searchHotKey = value;
				RaisePropertyChanged();
			}
		}

		public bool SearchShortcutChecked
		{
			get { return m_searchShortcutChecked; }
			set
			{
				m_searchShortcutChecked = value;
				RaisePropertyChanged();
			}
		}

		public bool ShowDifferentFilesOnly
		{
			get { return m_showDifferentFilesOnly; }
			set
			{
				m_showDifferentFilesOnly = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// Auto-property with no notification; SetDefaults does not assign it, so a fresh instance
		/// has false.
		/// </summary>
		public bool ShowPatches { get; set; }

		public StartupActionType StartupActionType
		{
			get { return m_startupActionType; }
			set
			{
				m_startupActionType = value;
				RaisePropertyChanged();
			}
		}

		public string Theme
		{
			get { return m_theme; }
			set
			{
				m_theme = value;
				RaisePropertyChanged();
			}
		}

		public bool WithEncryption
		{
			get { return m_withEncryption; }
			set
			{
				m_withEncryption = value;
				RaisePropertyChanged();
			}
		}

		public bool WordWrap
		{
			get { return m_wordWrap; }
			set
			{
				m_wordWrap = value;
				RaisePropertyChanged();
			}
		}

		#endregion

		/// <summary>
		/// XmlSerializer calls this public parameterless constructor for every deserialized object,
		/// so loaded instances get the same bindings and template mapper as new ones.
		/// </summary>
		public Options()
		{
			Configuration.SaveConfigFile = false;

			// Clears any bindings already registered for this object before the four below are
			// added.
			RemoveBindings(this);

			// The first argument is the configuration key and the last the property name here; two
			// of the pairs differ ("IsMergePanelVisible" to MergePanelVisible, "UseBlocks" to
			// BlockMode), and RemoveBindings must use the same pairs.
			Configuration.INSTANCE.AddDataBinding("FindEnabled", this, "FindEnabled");
			Configuration.INSTANCE.AddDataBinding("WordWrap", this, "WordWrap");
			Configuration.INSTANCE.AddDataBinding("IsMergePanelVisible", this, "MergePanelVisible");
			Configuration.INSTANCE.AddDataBinding("UseBlocks", this, "BlockMode");

			m_exportTemplateMapper = GetDefaultTemplateMapper();
		}

		/// <summary>
		/// Builds a new collection each call and sets only the NavigationScroll color of the
		/// Changed, Added and Deleted levels; SetDefaults copies these into the three Color
		/// properties.
		/// </summary>
		public static DiffColorCollection GetDefaultColorsCollection()
		{
			DiffColorCollection collection = new DiffColorCollection();

			collection[DiffLevels.Changed].NavigationScroll = Color.FromArgb(90, 138, 179);
			collection[DiffLevels.Added].NavigationScroll = Color.FromArgb(102, 153, 51);
			collection[DiffLevels.Deleted].NavigationScroll = Color.FromArgb(232, 74, 58);

			return collection;
		}

		/// <summary>
		/// Returns defaults when the file is missing or when reading fails for any reason,
		/// including malformed XML, after logging the exception. Elements missing from an existing
		/// file keep the field initializers rather than SetDefaults values, so a file without color
		/// strings leaves the colors as Color.Empty.
		/// </summary>
		public static Options Load()
		{
			Options optionsInst = null;
			StreamReader reader = null;
			try
			{
				if (!File.Exists(Classes.Utils.OptionsFilename))
				{
					optionsInst = new Options();
					optionsInst.SetDefaults();
				}
				else
				{
					reader = new StreamReader(Classes.Utils.OptionsFilename);
					XmlSerializer serializer = new XmlSerializer(typeof(Options));
					optionsInst = (Options)serializer.Deserialize(reader);
				}
			}
			catch (Exception e)
			{
				Logger.Exception(e);
				optionsInst = new Options();
				optionsInst.SetDefaults();
			}
			finally
			{
				// Runs on success and on failure so the file handle is released before the
				// fallback instance is returned.
				if (reader != null) reader.Close();
			}

			// Applies the loaded colors to the shared collection that the diff UI reads; a
			// defaulted instance pushes the GetDefaultColorsCollection values.
			DiffColorCollection.Instance[DiffLevels.Changed].NavigationScroll = optionsInst.DifferentDiffColor;
			DiffColorCollection.Instance[DiffLevels.Added].NavigationScroll = optionsInst.AdditionalDiffColor;
			DiffColorCollection.Instance[DiffLevels.Deleted].NavigationScroll = optionsInst.MissingDiffColor;

			return optionsInst;
		}

		/// <summary>
		/// If no instance was cached, reading Instance here runs Load once just to obtain something
		/// to unbind, and then Load runs again for the replacement.
		/// </summary>
		public static void ReloadInstance()
		{
			RemoveBindings(Instance);
			Instance = Load();
		}

		public static void RemoveBindings(Options options)
		{
			// A null argument is ignored, so callers can pass an uninitialized instance.
			if (options == null) return;

			Configuration.INSTANCE.RemoveDataBinding("FindEnabled", options, "FindEnabled");
			Configuration.INSTANCE.RemoveDataBinding("WordWrap", options, "WordWrap");
			Configuration.INSTANCE.RemoveDataBinding("IsMergePanelVisible", options, "MergePanelVisible");
			Configuration.INSTANCE.RemoveDataBinding("UseBlocks", options, "BlockMode");
		}

		/// <summary>
		/// The file is overwritten in full each time. Exceptions from creating the folder or
		/// opening the writer are not caught here.
		/// </summary>
		public void Save()
		{
			if (!Directory.Exists(Classes.Utils.AppDataFolder))
			{
				Directory.CreateDirectory(Classes.Utils.AppDataFolder);
			}

			if (!File.Exists(Classes.Utils.OptionsFilename))
			{
				File.Create(Classes.Utils.OptionsFilename).Dispose();
			}

			using (StreamWriter writer = new StreamWriter(Classes.Utils.OptionsFilename))
			{
				// Only IOException is caught, and that early return skips the color update and
				// OptionsChanged; other exceptions from XmlSerializer propagate to the caller.
				try
				{
					XmlSerializer serializer = new XmlSerializer(typeof(Options));
					serializer.Serialize(writer, this);
				}
				catch (IOException ex)
				{
					Logger.Exception(ex);
					return;
				}
			}

			// Reached only after a successful write, so the shared diff colors always match what
			// was saved.
			DiffColorCollection.Instance[DiffLevels.Changed].NavigationScroll = DifferentDiffColor;
			DiffColorCollection.Instance[DiffLevels.Added].NavigationScroll = AdditionalDiffColor;
			DiffColorCollection.Instance[DiffLevels.Deleted].NavigationScroll = MissingDiffColor;

			// Listeners see the saved state, because the file and DiffColorCollection.Instance are
			// both updated before this call.
			OptionsChanged?.Invoke(this, EventArgs.Empty);
		}

		#region IUpdaterOptions

		/// <summary>
		/// The updater stores its settings by saving the whole options file.
		/// </summary>
		public void SaveUpdaterOptions()
		{
			Save();
		}


		#endregion
		/// <summary>
		/// Returns a new dictionary each call, so instances never share or change each other's
		/// mapper.
		/// </summary>
		private Dictionary<string, string> GetDefaultTemplateMapper()
		{
			return new Dictionary<string, string>
			{
				{ HTML_REPORT, HTML_FILENAME_TEMPLATE },
				{ MERGE_SCRIPT, MERGE_FILENAME_TEMPLATE }
			};
		}

		/// <summary>
		/// Assigns through the property setters, so each notifying property raises PropertyChanged.
		/// Theme is left untouched in add-in mode, so a fresh add-in instance keeps null.
		/// </summary>
		public void SetDefaults()
		{
			MaxItemsInRecentFiles = 7;
			DefaultOutputFolder = Classes.Utils.DefaultOutputExportFolder;

			if (!IsAddin)
			{
				// The default theme comes from Theming, not from this class.
				Theme = Theming.GetDefaultTheme();
			}

			WordWrap = false;
			EncodingCodePage = 1;
			LineComparison = true;
			BlockMode = false;
			CharacterMode = false;
			AnsiOptions = false;
			Authorization = false;
			Collations = false;
			Comments = false;
			ConstraintNames = false;
			Filegroups = false;
			Indexes = false;
			LockEscalation = false;
			Permissions = false;
			WithEncryption = false;

			CheckForUpdatesAtStartup = true;
			StartupActionType = StartupActionType.ShowNewProject;

			CheckSourceDiffShortcutChecked = true;
			CheckTargetDiffShortcutChecked = true;
			MergeViewShortcutChecked = true;
			NewComparisonShortcutChecked = true;
			NextDiffShortcutChecked = true;
			PrevDiffShortcutChecked = true;
			RefreshShortcutChecked = true;
			SearchShortcutChecked = true;

			CheckSourceDiffHotKey = "Ctrl+Alt+S";
			CheckTargetDiffHotKey = "Ctrl+Alt+T";
			NewComparisonHotKey = "Ctrl+Alt+N";
			NextDiffHotKey = "Ctrl+Alt+D";
			PrevDiffHotKey = "Ctrl+Alt+P";
			MergeViewHotKey = "Ctrl+Alt+M";
			SearchHotKey = "Ctrl+Alt+F";
			RefreshHotKey = "Ctrl+Alt+R";

			DiffColorCollection collection = GetDefaultColorsCollection();

			DifferentDiffColor = collection[DiffLevels.Changed].NavigationScroll;
			MissingDiffColor = collection[DiffLevels.Deleted].NavigationScroll;
			AdditionalDiffColor = collection[DiffLevels.Added].NavigationScroll;

			Author = string.Empty;
			Legal = string.Empty;

			ExportDirectory = Classes.Utils.DefaultOutputExportFolder;
			CreateSeparateCssFile = false;
			// Assigns the template's current value back to itself, so a changed template is kept
			// and only a PropertyChanged is raised; the same holds for MergeFileNameTemplate and
			// IgnoreFileWithExtension below.
			ReportFileNameTemplate = m_reportFileNameTemplate;
			MergeFileNameTemplate = m_mergeFileNameTemplate;

			CompareHiddenFiles = false;
			ShowDifferentFilesOnly = false;
			IgnoreFileWithExtension = m_ignoreFileWithExtension;
			IgnoreFileWithExtensionChecked = false;
			IgnoreFileBiggerThanChecked = false;
			IgnoreFileBiggerThan = 100;
			IgnoreFileBiggerThanSizeType = FileSizeType.MB;

			// Assigned to the field directly, so no notification is raised for the mapper.
			m_exportTemplateMapper = GetDefaultTemplateMapper();
		}

		/// <summary>
		/// CallerMemberName supplies the calling setter's name, so a call from the Author setter
		/// raises PropertyChanged with "Author".
		/// </summary>
		private void RaisePropertyChanged([CallerMemberName] string propertyName = "")
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
