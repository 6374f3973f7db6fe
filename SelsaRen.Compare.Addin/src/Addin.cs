/*
 * Hosts a SQL script comparison inside the IDE. Initialize wires logging, message boxes and window
 * and theme handlers, and InitializeMenuInternal builds the main menu and the object explorer
 * menu. The main-window-show handler creates the integrator that most menu handlers call, so those
 * handlers assume it has already run. Set as left and Set as right script the selected SQL object
 * through LoadObject into the static Comparer slots, and OpenCompareTab then shows or reuses one
 * CompareControl and compares. The isCancel flag is written by CheckBeforeClosingQueryWindow and
 * read and reset by its callers.
 */
using SelsaRen.Activation;
using SelsaRen.Common.Extensibility;
using SelsaRen.Common.Extensibility.Enums;
using SelsaRen.Common.Extensibility.Windows;
using SelsaRen.Common.Logging;
using SelsaRen.Common.MsSQL.Db;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Compare.Classes;
using SelsaRen.Compare.Forms;
using SelsaRen.Compare.Integration;
using SelsaRen.Updater;
using DevExpress.XtraEditors;
using Microsoft.Data.SqlClient;
using Microsoft.VisualStudio.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace SelsaRen.Compare.Addin
{
    public class Addin : Wrapper
    {
        /// <summary>
        /// Menu captions. COMPARE_SCRIPTS is also compared with menuItem.Text in
        /// SetObjectExplorerMenuItemsVisibility, so changing its text changes both the caption and
        /// that check. TAB_NAME titles every compare tool window.
        /// </summary>
        private const string COMPARE_SCRIPTS = "Compare scripts",
            MERGE_SCRIPT_VIEW = "Merge view",
            NEW_COMPARISON = "New comparison",
            OPTIONS = "Options...",
            SET_AS_LEFT = "Set as left",
            SET_AS_RIGHT = "Set as right",
            TAB_NAME = "File compare";

        /// <summary>
        /// Set to true by CheckBeforeClosingQueryWindow when the answer is Cancel.
        /// MifOpenNewCompareTab reads it even when no prompt was shown, so each reader resets it to
        /// false after acting on it; otherwise a stale true would abort the next action.
        /// </summary>
        private bool isCancel;
        /// <summary>
        /// The one compare control shared by every tool window this class opens. It is null until
        /// OpenCompareTab first runs and again after WindowOnClose, and OpenCompareTab uses that
        /// null to decide whether to create the control and its window.
        /// </summary>
        private CompareControl m_addinCompareControl;
        /// <summary>
        /// Integration assembly loaded in FillDependingAssemblyList. Its full name is one of the
        /// names CurrentDomain_AssemblyResolve agrees to resolve.
        /// </summary>
        private Assembly m_compareAssm;
        /// <summary>
        /// Created in Addin_OnMainWindowShow. The menu handlers dereference it without a null
        /// check.
        /// </summary>
        private CompareIntegrator m_compareIntegrator;
        /// <summary>
        /// Passed to LoadObject as the node that the current selection is compared with.
        /// WindowOnClose resets it to null.
        /// </summary>
        private SQLNode m_leftObject;
        /// <summary>
        /// Object class of the last left load, used to pick Comparer.LeftImage.
        /// </summary>
        private SqlObjClass m_leftScriptObjectClass;
        private Item m_miActivate;
        private Item m_miAbout;
        private Item m_miContactUs;
        private Item m_miGetUpdates;
        private Item m_miHelp;
        private Item m_miMergeScriptView;
        private Item m_miNewComparison;
        private Item m_miOptions;
        private Item m_miProductPage;
        private Item m_miResources;
        private Item m_miSendLogs;
        private Item m_miSupportCenter;
        private Item m_oiCompareAsLeft;
        private Item m_oiCompareAsRight;
        private Item m_oiCompareScripts;
        private SQLNode m_rightObject;
        private SqlObjClass m_rightScriptObjectClass;
        private Theme m_theme;

        /// <summary>
        /// True only when the host is VS with major version 16. OpenCompareTab then creates and
        /// drives the control inside a system-aware DPI scope.
        /// </summary>
        public bool IsVS2019 { get { return IDE == SelsaRen.Common.Extensibility.Enums.IDE.VS && Version == 16; } }

        public override SelsaRen.Common.Misc.SelsaRenProductId ProductId { get { return SelsaRen.Common.Misc.SelsaRenProductId.SELSAREN_TOOLBOX; } }

        public override uint ProductSupportedIde
        {
            get
            {
                return 8188u;
            }
        }

        public override Version ProductVersion { get { return Assembly.GetExecutingAssembly().GetName().Version; } }

        public override System.Guid CmdSetGuid { get; } = new System.Guid("A78E6C2B-21DB-4540-8B00-DB2E54BDBBB9");

        public override System.Guid WrapperGuid { get; } = new System.Guid("6973AC9E-B2EE-496E-A27B-7488A5C7B154");

        // For each added assembly except the addin core and executable, add the assembly name
        private readonly List<AssemblyName> m_addinAssemblies = new List<AssemblyName>();

        /// <summary>
        /// Cache keyed by the lower-cased full assembly name. Repeated resolve requests for the
        /// same name return the first loaded assembly without loading it again.
        /// </summary>
        private readonly Dictionary<string, Assembly> m_loadedAssemblies = new Dictionary<string, Assembly>();

        // Resolving assembly reference to avoid overflow exception because of infinite recursive calls
        private readonly Dictionary<string, int> m_resolvingAssemblies = new Dictionary<string, int>();

        // Thread locker used while resolving
        private readonly object m_resolvingLock = new object();

        /// <summary>
        /// Left-side cache written directly through LoadObject's out parameters. LoadObject sets
        /// them to empty at its start, so a failed load also clears them.
        /// </summary>
        private string m_leftScript = string.Empty;
        private string m_leftScriptDescription = string.Empty;

        /// <summary>
        /// Right-side counterpart of the fields above, written by OefSetAsRight through LoadObject
        /// in the same way.
        /// </summary>
        private string m_rightScript = string.Empty;
        private string m_rightScriptDescription = string.Empty;

        /// <summary>
        /// Applies theme on the Diff Engine
        /// </summary>
        public void ApplyTheme(Theme theme)
        {
            // Maps the IDE theme to a GuiThemes name. Any value other than Office2013 and
            // VisualStudio2013Dark falls through to the Blue theme, and that includes
            // VisualStudio2013 itself.
            GuiThemes themeOptions;
            switch (theme)
            {
                case Theme.Office2013:
                    themeOptions = new GuiThemes("Office 2013");
                    break;

                case Theme.VisualStudio2013Dark:
                    themeOptions = new GuiThemes("Visual Studio 2013 Dark");
                    break;

                case Theme.VisualStudio2013:
                default:
                    themeOptions = new GuiThemes("Visual Studio 2013 Blue");
                    break;
            }

            Theming.ApplyThemes(themeOptions);
        }

        /// <summary>
        /// Initializes the plugin
        /// </summary>
        public override void Initialize()
        {
            // These handlers are registered before the main window exists. The integrator they
            // rely on is created later, in Addin_OnMainWindowShow.
            OnMainWindowShow += Addin_OnMainWindowShow;
            Window.OnClose += WindowOnClose;
            Options.IsAddin = true;

            // Removing before adding leaves exactly one subscription even if Initialize runs more
            // than once.
            OnThemeChanged -= Addin_OnThemeChanged;
            OnThemeChanged += Addin_OnThemeChanged;

            // Logs go to the per-user settings folder with one file per host and version. For
            // example, IDE VS with Version 16 gives VS16.log.
            CompareLogger.Instance.Initialize(GetSettingsFolder(), LogFileName(),
                LoggingLevel.Debug, 20971520);

            NeedMvoCheck = true;

            Utils.InitOutputFolder();

            // Routes messages raised by shared code to message boxes owned by the main window. The
            // question handler offers Yes, No and Cancel.
            Messages.OnInfoMessage +=
                (message) => MetroMessage.Info(MainWindow, message);
            Messages.OnWarningMessage +=
                (message) => MetroMessage.Warning(MainWindow, message);
            Messages.OnQuestionMessage +=
                (message) => MetroMessage.Question(MainWindow, message, MessageBoxButtons.YesNoCancel);
        }

        public string LogFileName()
        {
            return $"{GetIdeVersion()}.log";
        }

        /// <summary>
        /// Initialize the menu
        /// </summary>
        protected override void InitializeMenuInternal()
        {
            // SetShortcuts runs after both menus are built, because it skips items that are still
            // null. Addin_OnMainWindowShow calls it again.
            InitMainMenu();
            InitObjectExplorerMenu();
            SetShortcuts();
        }

        /// <summary>
        /// Handles the main window show event
        /// </summary>
        private void Addin_OnMainWindowShow()
        {
            // MainWindow is used from this point, so the integrator is created here with it. Each
            // menu handler that calls the integrator relies on this having run first.
            m_compareIntegrator = new CompareIntegrator(MainWindow);

            OnServerConnect += OnServerConnected;
            OnServerDisconnect += OnServerDisconnected;

            // The theme is cached so Addin_OnThemeChanged can ignore repeated values.
            // OverlayProgressBar receives it before any progress is shown.
            m_theme = Theme;
            //OverlayProgressBar should have the themes set
            OverlayProgressBar.Theme = Theme;
            ApplyTheme(m_theme);
            SetShortcuts();

            // The startup check for updates and renewal runs only when the
            // CheckForUpdatesAtStartup option is set.
            if (Options.Instance.CheckForUpdatesAtStartup)
            {
                ProductUpdater.CheckForUpdatesAndRenewalAtStartup(MainWindow, Options.Instance,
                    ActivationManager.Instance());
            }
        }

        /// <summary>
        /// Raised by OnServerConnected and OnServerDisconnected with the IDE session wrapped in a
        /// new Session. The null-conditional invoke does nothing when no handler is attached.
        /// </summary>
        private event Action<Session> EFServerConnected;

        private event Action<Session> EFServerDisconnected;

        private void Addin_OnThemeChanged(Theme theme)
        {
            // A theme equal to the cached one is ignored. Otherwise the cache, the progress
            // overlay and the applied theme are updated, and the compare control's status bar is
            // updated if the control exists.
            if (m_theme == theme)
            {
                return;
            }

            m_theme = theme;
            OverlayProgressBar.Theme = theme;
            ApplyTheme(m_theme);
            m_addinCompareControl?.UpdateStatusBar(m_theme);
        }

        private void Addin_OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Only exception objects of type Exception are logged; any other thrown object is
            // ignored.
            Exception ex = e.ExceptionObject as Exception;
            if (ex == null)
            {
                return;
            }

            CompareLogger.Instance.Exception(ex);
        }

        private void CheckBeforeClosingQueryWindow()
        {
            // Reset first, so the flag reflects only this prompt.
            isCancel = false;
            DialogResult result = MetroMessage.Question(MainWindow, "Save merged script file before closing?",
                MessageBoxButtons.YesNoCancel);

            // The question is always asked. A save happens only when the merge panel is visible,
            // at least one Comparer script is non-empty and the answer is Yes. For example, Yes
            // with both scripts empty neither saves nor cancels, and No lets the caller continue.
            if (Options.Instance.MergePanelVisible)
            {
                if (!string.IsNullOrEmpty(Comparer.LeftScript) || !string.IsNullOrEmpty(Comparer.RightScript))
                {
                    if (result == DialogResult.Yes)
                    {
                        m_addinCompareControl.SaveMergedFile();
                        return;
                    }
                }
            }

            if (result == DialogResult.Cancel)
            {
                isCancel = true;
            }
        }

        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Supplies only assemblies the add-in knows about: the scripting assembly, names
            // referenced by it, and the integration assembly. Returning null means this handler
            // does not provide the assembly.
            string assemblyFullName = args.Name;
            bool isAssemblyDependentOnAddin = false;

            CompareLogger.Instance.Info("Resolving: " + assemblyFullName);
            if (args.Name.Split(',')[0].ToUpper() == "SelsaRen.Common.SCRIPTING")
            {
                Assembly scriptingAssembly = null;
                try
                {
                    // Loads the scripting DLL by path from the folder of the executing assembly. A
                    // load failure is logged and null is returned.
                    string scriptingAssemblyPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "SelsaRen.Common.Scripting.dll");
                    scriptingAssembly = Assembly.LoadFrom(scriptingAssemblyPath);
                    CompareLogger.Instance.Info("RESOLVED ASSEMBLY  with Assembly.Load -" + scriptingAssemblyPath);
                }
                catch (Exception e)
                {
                    CompareLogger.Instance.Exception(e);
                }
                return scriptingAssembly;
            }
            // A name counts as known when it equals, ignoring case, one of the names referenced by
            // the scripting assembly.
            foreach (AssemblyName assemblyName in m_addinAssemblies)
            {
                if (string.Equals(assemblyName.FullName, assemblyFullName, StringComparison.InvariantCultureIgnoreCase))
                {
                    isAssemblyDependentOnAddin = true;
                    break;
                }
            }

            if (!isAssemblyDependentOnAddin &&
                !string.Equals(m_compareAssm.FullName, assemblyFullName, StringComparison.InvariantCultureIgnoreCase))
            {
                CompareLogger.Instance.Info(@"Assembly is not found in referenced assembly list");
                return null;
            }

            // The lock serialises concurrent resolves so that the cache and the attempt counter
            // are read and updated together.
            lock (m_resolvingLock)
            {
                if (!m_loadedAssemblies.ContainsKey(assemblyFullName.ToLower()))
                {
                    // Counts attempts per lower-cased name. Only the first attempt calls
                    // Assembly.Load; a later attempt for a name that is still not cached logs a
                    // warning and returns null. For example, if Load raises this event again for
                    // the same name, the count becomes 2 and the nested call stops there.
                    if (!m_resolvingAssemblies.ContainsKey(assemblyFullName.ToLower()))
                    {
                        m_resolvingAssemblies.Add(assemblyFullName.ToLower(), 1);
                    }
                    else
                    {
                        m_resolvingAssemblies[assemblyFullName.ToLower()]++;
                    }

                    int resolving = m_resolvingAssemblies[assemblyFullName.ToLower()];
                    try
                    {
                        Assembly assembly;
                        if (resolving == 1)
                        {
                            CompareLogger.Instance.Info("Assembly.Load -" + assemblyFullName);
                            // If Load throws, the catch below logs the exception and returns null,
                            // and the count stays at 1, so a later request for that name takes the
                            // warning path.
                            assembly = Assembly.Load(assemblyFullName);
                            CompareLogger.Instance.Info("RESOLVED ASSEMBLY  with Assembly.Load -" + assemblyFullName);
                        }
                        else
                        {
                            CompareLogger.Instance.Warning(string.Format(CultureInfo.InvariantCulture,
                               "Unable to resolve assembly '{0}';", assemblyFullName));
                            return null;
                        }

                        // Only a non-null result is cached. Later requests for the name return it
                        // through the lookup after this block.
                        if (assembly != null && !m_loadedAssemblies.ContainsKey(assemblyFullName.ToLower()))
                        {
                            m_loadedAssemblies.Add(assemblyFullName.ToLower(), assembly);
                        }

                        return assembly;
                    }
                    catch (Exception exp)
                    {
                        CompareLogger.Instance.Exception(exp);
                        return null;
                    }
                }

                // An already loaded name returns the cached assembly without touching the counter.
                return m_loadedAssemblies[assemblyFullName.ToLower()];
            }
        }

        /// <summary>
        /// Fills the depending assembly list
        /// </summary>
        /// <param name="location">Assembly location</param>
        /// <param name="subAssmName">Sub assembly name</param>
        private void FillDependingAssemblyList(string location, string subAssmName)
        {
            // Loads the integration assembly by path and keeps it for the name comparison in the
            // resolver. It then collects the names referenced by the scripting assembly in the
            // same folder.
            m_compareAssm = Assembly.LoadFile(System.IO.Path.Combine(location, subAssmName));

            // Hard-code needed names
            string scriptingAssemblyPath = "SelsaRen.Common.Scripting.dll";

            // Fill depending references
            AssemblyName[] assemblyNames =
                Assembly.LoadFile(System.IO.Path.Combine(location, scriptingAssemblyPath)).GetReferencedAssemblies();

            foreach (AssemblyName name in assemblyNames)
            {
                if (!m_addinAssemblies.Contains(name))
                {
                    m_addinAssemblies.Add(name);
                }
            }
        }

        private string GetIdeVersion()
        {
            return $"{IDE}{Version}";
        }

        /// <summary>
        /// Gets the settings directory for an executable or an assembly
        /// </summary>
        /// <returns>The settings directory</returns>
        private string GetSettingsFolder()
        {
            // Logs go under LocalApplicationData\<company>\SelsaRenAddinsLogs.
            string dir = Path.Combine(CompanyName, "SelsaRenAddinsLogs");

            // Combined with the per-user local application data folder, so each user gets a
            // separate log folder.
            return
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), dir);
        }

        /// <summary>
        /// Initialize the main menu
        /// </summary>
        private void InitMainMenu()
        {
            // Only New comparison and Merge view receive shortcuts, which SetShortcuts assigns
            // afterwards from Options.
            m_miNewComparison = new Item(
                NEW_COMPARISON,
                Images.OpenNewCompareTab,
                MifOpenNewCompareTab, "");

            // Starts unchecked. Its check state is kept in step with Options.MergePanelVisible by
            // MifMergeScriptView, MifOpenOptionsForm and Options_Changed.
            m_miMergeScriptView = new Item
                (
                MERGE_SCRIPT_VIEW,
                Images.MergeScriptView,
                MifMergeScriptView, "")
            {
                Checked = false
            };

            m_miOptions = new Item(
                OPTIONS,
                Images.Options,
                MifOpenOptionsForm, "");

            // Has no click handler; it only groups the submenu built below.
            m_miResources = new Item(
                "Resources");

            m_miHelp = new Item(
                "Help",
                Images.Help,
                MifHelp, "");

            m_miSendLogs = new Item(
                "Send logs",
                Images.SendLogs,
                MifSendLogs, "");

            m_miSupportCenter = new Item(
                "Support center",
                Images.SupportCenter,
                MifSupportCenter, "");

            m_miProductPage = new Item(
                "Product page",
                Images.ProductPage,
                MifProductPage, "");

            m_miAbout = new Item(
                "About...",
                Images.About,
                MifAbout, "");

            m_miActivate = new Item(
                "Activate",
                Images.Activate,
                MifActivate, "");

            m_miContactUs = new Item(
                "Contact us",
                Images.ContactUs,
                MifContactUs, "");

            m_miGetUpdates = new Item(
                "Get updates...",
                Images.GetUpdates,
                MifGetUpdates, "");

            // Items appear in the order they are added. The shared SEPARATOR splits help links,
            // about and contact entries, and activation and update entries.
            m_miResources.Items.Add(m_miHelp);
            m_miResources.Items.Add(m_miSendLogs);
            m_miResources.Items.Add(m_miSupportCenter);
            m_miResources.Items.Add(m_miProductPage);
            m_miResources.Items.Add(Item.SEPARATOR);
            m_miResources.Items.Add(m_miAbout);
            m_miResources.Items.Add(m_miContactUs);
            m_miResources.Items.Add(Item.SEPARATOR);
            m_miResources.Items.Add(m_miActivate);
            m_miResources.Items.Add(m_miGetUpdates);

            Menu.Add(m_miNewComparison);
            Menu.Add(m_miMergeScriptView);
            Menu.Add(Item.SEPARATOR);
            Menu.Add(m_miOptions);
            Menu.Add(Item.SEPARATOR);
            Menu.Add(m_miResources);
        }

        /// <summary>
        /// Initialize the object explorer menu
        /// </summary>
        private void InitObjectExplorerMenu()
        {
            // Set as left and Set as right are children of the Compare scripts node menu item.
            m_oiCompareAsLeft = new Item(
                SET_AS_LEFT,
                Images.SetAsSource,
                OefSetAsLeft, "");

            m_oiCompareAsRight = new Item(
                SET_AS_RIGHT,
                Images.SetAsDestination,
                OefSetAsRight, "");

            m_oiCompareScripts = new Item(
                COMPARE_SCRIPTS,
                Images.CompareScripts);

            m_oiCompareScripts.Items.Add(m_oiCompareAsLeft);
            m_oiCompareScripts.Items.Add(m_oiCompareAsRight);

            // The visibility of the parent item is recomputed on each status query, according to
            // the selected object explorer node.
            m_oiCompareScripts.OnQueryStatus += SetObjectExplorerMenuItemsVisibility;

            NodeMenu.Add(m_oiCompareScripts);
        }

        /// <summary>
        /// Loads object
        /// </summary>
        /// <param name="objectNode"></param>
        /// <param name="script">Loaded script (if any)</param>
        /// <param name="description">Loaded script desccription (if any)</param>
        /// <param name="sqlObjectClass"></param>
        /// <returns>True if script is loaded, false otherwise</returns>
        private bool LoadObject(SQLNode objectNode, out string script, out string description,
            out SqlObjClass sqlObjectClass)
        {
            // The outputs are reset first, so every false return leaves empty strings and class 0.
            script = string.Empty;
            description = string.Empty;
            sqlObjectClass = 0;
            SQLNode selectedNode;
            try
            {
                // Reading the selection can throw. The exception is logged and the result is
                // reported as not loaded.
                selectedNode = ObjectExplorer.SelectedSQLNode;
            }
            catch (Exception err)
            {
                CompareLogger.Instance.Exception(err);
                return false;
            }

            // Loading happens only when a node is selected and it is a different instance from
            // objectNode; otherwise the method returns false without scripting.
            if (selectedNode != objectNode && selectedNode != null)
            {
                objectNode = selectedNode;

                try
                {
                    // Connects once with MvoCheck enabled so that an unsupported server is
                    // reported as a warning before scripting begins. Other connection exceptions
                    // are not caught here.
                    MsSQLConnection dc = new MsSQLConnection(objectNode.Session.Session);
                    dc.MvoCheck = true;
                    dc.Connect();
                }
                catch (SelsaRen.Common.Db.UnsupportedSqlServerException e)
                {
                    MetroMessage.Warning(null, e.ConstructProductMessage());
                    return false;
                }
                // The scripter takes its format options from Options and uses a new SqlConnection
                // built from the session's connection string.
                Scripting s = new Scripting();
                SetScripterOptions(s);

                s.Init(new SqlConnection(objectNode.Session.Session.ConnectionString));

                // A node type that maps to SQLUnknown makes the method return false.
                SqlObjClass clas = Converters.ConvertSqlNodeToSqlObjectClass(selectedNode.ObjType);
                s.FormatProvider.Options.LightLoadingWithoutScript = false;

                if (clas != SqlObjClass.SQLUnknown)
                {
                    s.Reload(clas);
                    sqlObjectClass = clas;

                    // Objects are looked up by the class enum name, the schema and the name joined
                    // by dots. For example, schema dbo and name Orders give "<class>.dbo.Orders".
                    ISqlObject dbObj =
                        s.Objects[$"{sqlObjectClass}.{selectedNode.Schema}.{selectedNode.Name}"] as ISqlObject;
                    if (dbObj != null)
                    {
                        dbObj.ScriptCreate(out script);
                        // The description is the owner and name in brackets, for example
                        // [dbo].[Orders].
                        description = "[" + dbObj.Owner + "].[" + dbObj.Name + "]";
                    }
                    else
                    {
                        // A missing object still returns true, with an empty script. Only the
                        // case-insensitive key User..INFORMATION_SCHEMA, which has an empty
                        // schema, gets a description.
                        CompareLogger.Instance.Info(
                            $"Cannot find object in scripter:{sqlObjectClass}.{selectedNode.Schema}.{selectedNode.Name}");

                        //On SQL2000, information_schema are converted in User type objects
                        if (string.Equals(
                            $"{sqlObjectClass}.{selectedNode.Schema}.{selectedNode.Name}",
                            "User..INFORMATION_SCHEMA", StringComparison.CurrentCultureIgnoreCase))
                        {
                            description = "[INFORMATION_SCHEMA]";
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Handles the about item click of the plugin
        /// </summary>
        /// <param name="obj">Item Reference</param>
        private void MifAbout(Item obj)
        {
            // Handlers that check IsActivationValid stop when it returns false. Activate, Contact
            // us, Help, Product page and Support center call the integrator without that check.
            if (m_compareIntegrator.IsActivationValid())
            {
                m_compareIntegrator.About();
            }
        }

        private void MifActivate(Item obj)
        {
            m_compareIntegrator.Activate();
        }

        private void MifContactUs(Item obj)
        {
            m_compareIntegrator.ContactUs();
        }

        /// <summary>
        /// Handles the Get updates item click of the plugin
        /// </summary>
        /// <param name="obj">Item Reference</param>
        private void MifGetUpdates(Item obj)
        {
            if (!m_compareIntegrator.IsActivationValid())
            {
                return;
            }

            m_compareIntegrator.CheckForUpdates();
        }

        /// <summary>
        /// Handles the Help item click of the plugin
        /// </summary>
        /// <param name="obj">Item Reference</param>
        private void MifHelp(Item obj)
        {
            m_compareIntegrator.Help();
        }

        private void MifMergeScriptView(Item obj)
        {
            // Does nothing before a compare control exists.
            if (m_addinCompareControl == null)
            {
                return;
            }
            // Refuses to toggle when both Comparer scripts are empty, so the check state stays as
            // it was.
            if (string.IsNullOrEmpty(Comparer.LeftScript) && string.IsNullOrEmpty(Comparer.RightScript))
            {   //Merge file is empty, cannot create empty merge file.
                XtraMessageBox.Show(m_addinCompareControl, "Merge file is empty, cannot create empty merge file.",
                    "SelsaRen Compare", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The check state is flipped first and then copied into Options.MergePanelVisible.
            // Turning the view on does this under a progress overlay labelled Merging scripts.
            obj.Checked = !obj.Checked;
            if (obj.Checked)
            {
                OverlayProgressInfo.Instance.ProgressSteps = new List<string>
                {
                    "Merging scripts"
                };
                OverlayProgressBar.ShowProgress(false);

                Options.Instance.MergePanelVisible = obj.Checked;

                OverlayProgressBar.StopProgress();
            }
            else
            {
                Options.Instance.MergePanelVisible = obj.Checked;
            }
        }

        private void MifOpenNewCompareTab(Item obj)
        {
            if (!m_compareIntegrator.IsActivationValid())
            {
                return;
            }

            // The save prompt appears only when a compare control already exists. Cancel aborts
            // the action and clears the flag.
            if (m_addinCompareControl != null)
            {
                CheckBeforeClosingQueryWindow();
            }

            if (isCancel)
            {
                isCancel = false;
                return;
            }
            // Clears both sides, including datasources and images, before OpenCompareTab reuses or
            // creates the control.
            Comparer.RightScriptDescription = Comparer.LeftScriptDescription = Comparer.RightScript =
                Comparer.LeftScript = Comparer.RightDatasource = Comparer.LeftDatasource = string.Empty;
            Comparer.RightImage = Comparer.LeftImage = null;
            OpenCompareTab();
        }

        /// <summary>
        /// Handles the Options item click of the plugin
        /// </summary>
        /// <param name="obj">Item Reference</param>
        private void MifOpenOptionsForm(Item obj)
        {
            if (!m_compareIntegrator.IsActivationValid())
            {
                return;
            }

            // OK reapplies the hotkeys from Options. Cancel copies the Merge view check state back
            // into MergePanelVisible so that the option again matches the menu. Any other result
            // changes nothing.
            DialogResult result = new OptionsForm(true).ShowDialog(MainWindow);
            if (result == DialogResult.OK)
            {
                SetShortcuts();
            }
            else if (result == DialogResult.Cancel)
            {
                Options.Instance.MergePanelVisible = m_miMergeScriptView.Checked;
            }
        }

        private void MifProductPage(Item obj)
        {
            m_compareIntegrator.ProductPage();
        }

        /// <summary>
        /// Handles the Send logs item click of the plugin
        /// </summary>
        /// <param name="obj">Item Reference</param>
        private void MifSendLogs(Item obj)
        {
            if (!m_compareIntegrator.IsActivationValid())
            {
                return;
            }

            m_compareIntegrator.SendLogs();
        }

        private void MifSupportCenter(Item obj)
        {
            m_compareIntegrator.SupportCenter();
        }

        /// <summary>
        /// Handles the Set as left item click of the plugin
        /// </summary>
        /// <param name="obj">Item reference</param>
        private void OefSetAsLeft(Item obj)
        {
            // The progress overlay is stopped whether or not loading succeeds, also when LoadObject
            // throws.
            if (!m_compareIntegrator.IsActivationValid())
            {
                return;
            }
            OverlayProgressInfo.Instance.ProgressSteps = new List<string>
            {
                "Loading script"
            };
            OverlayProgressBar.ShowProgress(false);
            try
            {
                // The out arguments write straight into the cached left fields, so even a failed
                // load replaces them with empty values, while Comparer keeps its previous left
                // side.
                bool success = LoadObject(m_leftObject, out m_leftScript, out m_leftScriptDescription,
                    out m_leftScriptObjectClass);

                if (success)
                {
                    // On success only the left side of Comparer is replaced before the tab is
                    // opened or reused. The right side keeps whatever was set earlier, so the two
                    // can be compared.
                    Comparer.LeftScript = m_leftScript;
                    Comparer.LeftScriptDescription = m_leftScriptDescription;
                    Comparer.LeftImage = Utils.GetObjectImage(m_leftScriptObjectClass);
                    Comparer.LeftDatasource = string.Empty;
                    OpenCompareTab();
                }
            }
            finally
            {
                OverlayProgressBar.StopProgress();
            }
        }

        /// <summary>
        /// Handles the Set as right item click of the plugin
        /// </summary>
        /// <param name="obj">Item reference</param>
        private void OefSetAsRight(Item obj)
        {
            // Mirrors OefSetAsLeft for the right side. The finally block stops the progress
            // overlay whether loading returns or throws.
            if (!m_compareIntegrator.IsActivationValid())
            {
                return;
            }
            OverlayProgressInfo.Instance.ProgressSteps = new List<string>
            {
                "Loading script"
            };
            OverlayProgressBar.ShowProgress(false);
            try
            {
                bool success = LoadObject(m_rightObject, out m_rightScript, out m_rightScriptDescription,
                    out m_rightScriptObjectClass);

                if (success)
                {
                    Comparer.RightScript = m_rightScript;
                    Comparer.RightScriptDescription = m_rightScriptDescription;
                    Comparer.RightImage = Utils.GetObjectImage(m_rightScriptObjectClass);
                    Comparer.RightDatasource = string.Empty;
                    OpenCompareTab();
                }
            }
            finally
            {
                OverlayProgressBar.StopProgress();
            }
        }

        private void OnServerConnected(EFCurrentSession efSession)
        {
            EFServerConnected?.Invoke(new Session(efSession.Session));
        }

        private void OnServerDisconnected(EFCurrentSession efSession)
        {
            EFServerDisconnected?.Invoke(new Session(efSession.Session));
        }

        /// <summary>
        /// Opens the compare tab
        /// </summary>
        private void OpenCompareTab()
        {
            // Both branches do the same work. Under the VS version 16 check it runs inside a
            // system-aware DPI scope that is disposed when the using block ends.
            if (IsVS2019)
            {
                using (DpiAwareness.EnterDpiScope(DpiAwarenessContext.SystemAware))
                {
                    // The control and its tool window are created only while no control exists.
                    // Each call then runs CompareStrings on the current control. The
                    // PropertyChanged subscription made here is removed in WindowOnClose.
                    if (m_addinCompareControl == null)
                    {
                        m_addinCompareControl = new CompareControl();
                        m_addinCompareControl.ApplyTheme(m_theme);

                        Options.Instance.PropertyChanged += Options_Changed;

                        // Each window gets a new GUID formatted with braces as its identifier.
                        NewAddinWindow(TAB_NAME, Guid.NewGuid().ToString("B"), m_addinCompareControl,
                            WindowDocking.ToolWindow)
                            .Show(true);

                    }
                    m_addinCompareControl.CompareStrings();
                }
            }
            else
            {
                if (m_addinCompareControl == null)
                {
                    m_addinCompareControl = new CompareControl();
                    m_addinCompareControl.ApplyTheme(m_theme);

                    Options.Instance.PropertyChanged += Options_Changed;

                    NewAddinWindow(TAB_NAME, Guid.NewGuid().ToString("B"), m_addinCompareControl,
                        WindowDocking.ToolWindow)
                        .Show(true);

                }
                m_addinCompareControl.CompareStrings();
            }
        }

        private void Options_Changed(object sender, PropertyChangedEventArgs e)
        {
            // Keeps the Merge view check mark in step when MergePanelVisible changes. Other
            // property changes are ignored.
            if (e.PropertyName == nameof(Options.MergePanelVisible))
            {
                m_miMergeScriptView.Checked = Options.Instance.MergePanelVisible;
            }
        }

        /// <summary>
        /// Handles the resolve assembly for the plugin
        /// </summary>
        private void ResolveAssemblies()
        {
            // The list of known names is filled first, because the resolver compares requests
            // against it and against m_compareAssm.
            string location = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string subAssmName = "SelsaRen.Compare.Integration.dll";

            // First fill depending assembly list, then resolve
            FillDependingAssemblyList(location, subAssmName);

            var domain = AppDomain.CurrentDomain;

            // Clear all AssemblyResolve event handlers
            EventInfo evInfo = domain.GetType().GetEvent("AssemblyResolve");

            FieldInfo fi = domain.GetType()
                .GetField(evInfo.Name,
                    BindingFlags.NonPublic | BindingFlags.Instance);

            if (fi == null)
            {
                fi = domain.GetType()
                    .GetField("_" + evInfo.Name,
                        BindingFlags.NonPublic | BindingFlags.Instance);
            }

            Delegate[] dInvocations = ((Delegate)fi.GetValue(domain)).GetInvocationList();

            // All existing handlers are removed and re-added after CurrentDomain_AssemblyResolve
            // is attached. This puts this handler first in the invocation list, so it is asked
            // before them.
            foreach (Delegate dInvocation in dInvocations)
            {
                AppDomain.CurrentDomain.AssemblyResolve -= (ResolveEventHandler)dInvocation;
            }

            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;

            foreach (Delegate dInvocation in dInvocations)
            {
                AppDomain.CurrentDomain.AssemblyResolve += (ResolveEventHandler)dInvocation;
            }
        }

        /// <summary>
        /// Sets the visibility of the object explorer menu item
        /// </summary>
        /// <param name="s">Status object - used for VS</param>
        /// <param name="e">Event argument - not used</param>
        private void SetObjectExplorerMenuItemsVisibility(object s, EventArgs e)
        {
            // Starts at All, which hides the item. In hosts other than MSSMS and VS the type stays
            // All, so Compare scripts is never shown there.
            ServerObjectType type = ServerObjectType.All;

            if (s == null || ObjectExplorer == null)
            {
                return;
            }

            Item menuItem = s as Item;

            if (menuItem == null)
            {
                return;
            }

            if (IDE == SelsaRen.Common.Extensibility.Enums.IDE.MSSMS || IDE == SelsaRen.Common.Extensibility.Enums.IDE.VS)
            {
                type = ObjectExplorer.SelectedNodeType;
            }

            // Only the Compare scripts item is handled, since this handler is attached only to it.
            if (string.Equals(menuItem.Text, COMPARE_SCRIPTS))
            {
                // Hidden for All, FOLDER, DB_DATABASES, DB_TABLES, DB_VIEWS and
                // DB_STORED_PROCEDURES. Every other node type makes it visible.
                switch (type)
                {
                    case ServerObjectType.All:
                    case ServerObjectType.FOLDER:
                    case ServerObjectType.DB_DATABASES:
                    case ServerObjectType.DB_TABLES:
                    case ServerObjectType.DB_VIEWS:
                    case ServerObjectType.DB_STORED_PROCEDURES:
                        {
                            menuItem.Visible = false;
                            break;
                        }

                    default:
                        {
                            menuItem.Visible = true;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Sets the scripter options
        /// </summary>
        /// <param name="scripter"></param>
        private void SetScripterOptions(Scripting scripter)
        {
            Options opts = Options.Instance;
            // Each Ignore flag takes the matching Options value unchanged, so a true option sets
            // the corresponding Ignore flag.
            scripter.FormatProvider.Options.IgnoreANSIOptions = opts.AnsiOptions;
            scripter.FormatProvider.Options.IgnoreAuthorization = opts.Authorization;
            scripter.FormatProvider.Options.IgnoreCollations = opts.Collations;
            scripter.FormatProvider.Options.IgnoreComments = opts.Comments;
            scripter.FormatProvider.Options.IgnoreConstraintNames = opts.ConstraintNames;
            scripter.FormatProvider.Options.IgnoreFileGroups = opts.Filegroups;
            scripter.FormatProvider.Options.IgnoreIndexes = opts.Indexes;
            scripter.FormatProvider.Options.IgnoreLockEscalation = opts.LockEscalation;
            scripter.FormatProvider.Options.IgnorePermissions = opts.Permissions;
            scripter.FormatProvider.Options.IgnoreWithEncryption = opts.WithEncryption;

            // System objects are loaded regardless of Options.
            scripter.FormatProvider.Options.LoadSystemObjects = true;
        }

        /// <summary>
        /// Sets the shortcuts
        /// </summary>
        private void SetShortcuts()
        {
            // The null checks allow calls before InitMainMenu has built the items. Hotkeys are
            // read from Options on each call, so calling again after Options change applies the
            // new keys.
            if (m_miMergeScriptView != null)
            {
                m_miMergeScriptView.Shortcut = Options.Instance.MergeViewHotKey;
            }

            if (m_miNewComparison != null)
            {
                m_miNewComparison.Shortcut = Options.Instance.NewComparisonHotKey;
            }
        }

        private void WindowOnClose(Window window)
        {
            //Be sure that window is add-in window
            if (!(window is AddinWindow))
            {
                return;
            }

            // The save prompt is shown for every add-in window close, before the null check on the
            // control.
            CheckBeforeClosingQueryWindow();

            // On Cancel a new tool window with a fresh GUID is opened around the same control,
            // keeping the comparison, and the flag is reset.
            if (isCancel)
            {
                NewAddinWindow(TAB_NAME, Guid.NewGuid().ToString("B"), m_addinCompareControl, WindowDocking.ToolWindow)
                .Show(true);
                isCancel = false;
                return;
            }

            // A null control means cleanup has already happened or no control was created.
            if (m_addinCompareControl == null)
            {
                return;
            }
            // Dropping the control makes the next OpenCompareTab create a new one. Removing the
            // subscription keeps the re-subscribe in OpenCompareTab from adding a second handler.
            m_addinCompareControl = null;
            Options.Instance.PropertyChanged -= Options_Changed;
            m_leftScript = m_rightScript = m_rightScriptDescription = m_leftScriptDescription = string.Empty;
            m_leftObject = m_rightObject = null;
            // Comparer fields are set to null here, unlike the empty strings used by
            // MifOpenNewCompareTab.
            Comparer.RightDatasource = Comparer.LeftDatasource = Comparer.RightScriptDescription =
                Comparer.LeftScriptDescription = Comparer.RightScript = Comparer.LeftScript = null;
            Comparer.RightImage = Comparer.LeftImage = null;
        }
    }
}
