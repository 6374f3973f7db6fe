/*
 * Holds a left picker (scriptComparison_SingleSource1) and a right picker
 * (scriptComparison_SingleSource2), each pointing at either a script file or a database object,
 * and keeps them in step with a CoreProject. UpdateUI pushes a project's choices into the pickers,
 * and ValidateDatasources checks the pickers and writes them back into a project. The gallery
 * click handler copies one side onto the other or swaps them, matching each item's Value string.
 * Database object schema and type are never held by the pickers here; they are written straight
 * into Project.LeftDatabaseDatasource and Project.RightDatabaseDatasource. Project must therefore
 * be assigned before InitDatasources runs or any gallery item is clicked.
 */
using SelsaRen.Common.MsSQL;
using SelsaRen.Common.MsSQL.Db;
using SelsaRen.Common.MsSQL.UI.Controls;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Compare.Classes;
using SelsaRen.Compare.Classes.Enums;
using SelsaRen.Compare.Properties;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using System;
using System.IO;

namespace SelsaRen.Compare.GUI.Controls.ConnectionWizard
{
    public partial class ScriptComparison_BothSources : XtraUserControl
    {
        /// <summary>
        /// Read by InitDatasources and by the gallery handler. UpdateUI and ValidateDatasources use
        /// their own project argument instead.
        /// </summary>
        public CoreProject Project { get; set; }

        public ScriptComparison_BothSources()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the gallery items whose images it sets are
            // created there.
            SetIcons();
            // The designer gives both pickers the label "Left:", so only the right one is
            // relabelled here.
            scriptComparison_SingleSource2.LabelRight = "Right:";
        }

        public void InitDatasources()
        {
            // Project must be assigned before this is called.
            scriptComparison_SingleSource1.DatabaseConnection.Initialize(Project.LeftDatabaseDatasource); 
            scriptComparison_SingleSource2.DatabaseConnection.Initialize(Project.RightDatabaseDatasource);
        }

        /// <summary>
        /// Works on the project passed in, not on the Project property. Any comparison type other
        /// than ScriptFile is handled as a database object.
        /// </summary>
        public void UpdateUI(CoreProject project)
        {
            if(project.LeftScriptComparisonType == ScriptComparisonType.ScriptFile)
            {
                // Only the path is set in this branch. The picker's ScriptType is left as it was,
                // unlike the database branch below, which sets it explicitly.
                scriptComparison_SingleSource1.ScriptPath = project.LeftDatasource;
            }
            else
            {
                // The session is filled from the project datasource before the object name and
                // mode are set, so the picker has its connection first.
                scriptComparison_SingleSource1.DatabaseConnection.Session.CopyFrom(project.LeftDatabaseDatasource);
                scriptComparison_SingleSource1.ObjectName = project.LeftDatabaseDatasource.ObjectName;
                scriptComparison_SingleSource1.ScriptType = (int)ScriptComparisonType.DatabaseObject;
            }

            if (project.RightScriptComparisonType == ScriptComparisonType.ScriptFile)
            {
                scriptComparison_SingleSource2.ScriptPath = project.RightDatasource;
            }
            else
            {
                scriptComparison_SingleSource2.DatabaseConnection.Session.CopyFrom(project.RightDatabaseDatasource);
                scriptComparison_SingleSource2.ObjectName = project.RightDatabaseDatasource.ObjectName;
                scriptComparison_SingleSource2.ScriptType = (int)ScriptComparisonType.DatabaseObject;
            }
        }

        /// <summary>
        /// Returns false after showing one message at the first failed check. The left side is
        /// written into the project before the right side is checked. So if the right side fails,
        /// the project already holds the new left values.
        /// </summary>
        public bool ValidateDatasources(CoreProject project)
        {
            // This case is handled first so that one message covers both sides when neither file
            // exists. If only one file is missing, the per-side checks below catch it. The message
            // names both paths.
            if (scriptComparison_SingleSource1.ScriptType == (int)ScriptComparisonType.ScriptFile
                && scriptComparison_SingleSource2.ScriptType == (int)ScriptComparisonType.ScriptFile
                && !File.Exists(scriptComparison_SingleSource1.ScriptPath)
                && !File.Exists(scriptComparison_SingleSource2.ScriptPath))
            {
                MetroMessage.Info(null, string.Format(Strings.LeftAndRightFilesDontExist, scriptComparison_SingleSource1.ScriptPath, scriptComparison_SingleSource2.ScriptPath));
                return false;
            }

            // A missing file stops the method before anything about the left side is written to
            // the project.
            if (scriptComparison_SingleSource1.ScriptType == (int)ScriptComparisonType.ScriptFile)
            {
                if (!File.Exists(scriptComparison_SingleSource1.ScriptPath))
                {
                    MetroMessage.Info(this, string.Format(Strings.LeftFileDoesnotExistOrHasBeenRemoved, scriptComparison_SingleSource1.ScriptPath));
                    return false;
                }

                project.LeftScriptComparisonType = ScriptComparisonType.ScriptFile;
                project.LeftDatasource = scriptComparison_SingleSource1.ScriptPath;
            }
            else
            {
                // A null or empty object name counts as no selection.
                if (string.IsNullOrEmpty(scriptComparison_SingleSource1.ObjectName))
                {
                    MetroMessage.Info(this, Strings.ChooseLeftObject);
                    return false;
                }

                project.LeftScriptComparisonType = ScriptComparisonType.DatabaseObject;

                // The fallback applies only when the picker's value equals String.Empty. For
                // example, if ObjectSchema is "" the schema already stored in
                // LeftDatabaseDatasource is kept, but a null value is passed through unchanged.
                var objectType = scriptComparison_SingleSource1.ObjectType == String.Empty ? project.LeftDatabaseDatasource.ObjectType : scriptComparison_SingleSource1.ObjectType;
                var objectSchema = scriptComparison_SingleSource1.ObjectSchema == String.Empty ? project.LeftDatabaseDatasource.ObjectSchema : scriptComparison_SingleSource1.ObjectSchema;

                // Passes the picker's session, the object name and the resolved type and schema to
                // the left project datasource.
                project.LeftDatabaseDatasource.Clone(scriptComparison_SingleSource1.DatabaseConnection.Session, scriptComparison_SingleSource1.ObjectName,
                    objectType, objectSchema);
            }

            // Same checks as for the left side, but using the right picker and the right project
            // fields.
            if (scriptComparison_SingleSource2.ScriptType == (int)ScriptComparisonType.ScriptFile)
            {
                if (!File.Exists(scriptComparison_SingleSource2.ScriptPath))
                {
                    MetroMessage.Info(this, string.Format(Strings.RightFileDoesnotExistOrHasBeenRemoved, scriptComparison_SingleSource2.ScriptPath));
                    return false;
                }

                project.RightScriptComparisonType = ScriptComparisonType.ScriptFile;
                project.RightDatasource = scriptComparison_SingleSource2.ScriptPath;
            }
            else
            {
                if (string.IsNullOrEmpty(scriptComparison_SingleSource2.ObjectName))
                {
                    MetroMessage.Info(this, Strings.ChooseRightObject);
                    return false;
                }

                project.RightScriptComparisonType = ScriptComparisonType.DatabaseObject;

                var objectType = scriptComparison_SingleSource2.ObjectType == String.Empty ? project.RightDatabaseDatasource.ObjectType : scriptComparison_SingleSource2.ObjectType;
                var objectSchema = scriptComparison_SingleSource2.ObjectSchema == String.Empty ? project.RightDatabaseDatasource.ObjectSchema : scriptComparison_SingleSource2.ObjectSchema;

                project.RightDatabaseDatasource.Clone(scriptComparison_SingleSource2.DatabaseConnection.Session, scriptComparison_SingleSource2.ObjectName,
                    objectType, objectSchema);
            }

            return true;
        }

        private void galleryControl1_Gallery_ItemClick(object sender, GalleryItemClickEventArgs e)
        {
            if (e.Item.Value.ToString() == "CopyRight")
            {
                // The mode is copied first, so the target picker switches to file or database mode
                // before its path or object is filled in.
                scriptComparison_SingleSource2.ScriptType = scriptComparison_SingleSource1.ScriptType;

                if (scriptComparison_SingleSource1.ScriptType == (int)ScriptComparisonType.ScriptFile)
                {
                    scriptComparison_SingleSource2.ScriptPath = scriptComparison_SingleSource1.ScriptPath;
                }
                else
                {
                    scriptComparison_SingleSource2.DatabaseConnection.Initialize(scriptComparison_SingleSource1.DatabaseConnection.Session);
                    scriptComparison_SingleSource2.ObjectName = scriptComparison_SingleSource1.ObjectName;

                    // The schema goes to the project datasource rather than the picker. An empty
                    // left value falls back to the left project's schema, so the right side ends
                    // up with whatever schema the left side effectively has.
                    Project.RightDatabaseDatasource.ObjectSchema = scriptComparison_SingleSource1.ObjectSchema != String.Empty ?
                        scriptComparison_SingleSource1.ObjectSchema : Project.LeftDatabaseDatasource.ObjectSchema;

                    Project.RightDatabaseDatasource.ObjectType = scriptComparison_SingleSource1.ObjectType != String.Empty ?
                        scriptComparison_SingleSource1.ObjectType : Project.LeftDatabaseDatasource.ObjectType;
                }
            }
            else if (e.Item.Value.ToString() == "CopyLeft")
            {
                scriptComparison_SingleSource1.ScriptType = scriptComparison_SingleSource2.ScriptType;

                if (scriptComparison_SingleSource2.ScriptType == (int)ScriptComparisonType.ScriptFile)
                {
                    scriptComparison_SingleSource1.ScriptPath = scriptComparison_SingleSource2.ScriptPath;
                }
                else
                {
                    scriptComparison_SingleSource1.DatabaseConnection.Initialize(scriptComparison_SingleSource2.DatabaseConnection.Session);
                    scriptComparison_SingleSource1.ObjectName = scriptComparison_SingleSource2.ObjectName;

                    Project.LeftDatabaseDatasource.ObjectSchema = scriptComparison_SingleSource2.ObjectSchema != String.Empty ?
                        scriptComparison_SingleSource2.ObjectSchema : Project.RightDatabaseDatasource.ObjectSchema;

                    Project.LeftDatabaseDatasource.ObjectType = scriptComparison_SingleSource2.ObjectType != String.Empty ?
                        scriptComparison_SingleSource2.ObjectType : Project.RightDatabaseDatasource.ObjectType;
                }
            }
            else
            {
                //swap
                if (scriptComparison_SingleSource1.ScriptType == (int)ScriptComparisonType.ScriptFile
                    && scriptComparison_SingleSource2.ScriptType == (int)ScriptComparisonType.ScriptFile)
                {
                    // When both sides are files, only the paths are exchanged. Each picker keeps
                    // its mode.
                    var tmp = scriptComparison_SingleSource1.ScriptPath;
                    scriptComparison_SingleSource1.ScriptPath = scriptComparison_SingleSource2.ScriptPath;
                    scriptComparison_SingleSource2.ScriptPath = tmp;
                    return;
                }

                if (scriptComparison_SingleSource1.ScriptType == (int)ScriptComparisonType.DatabaseObject
                    && scriptComparison_SingleSource2.ScriptType == (int)ScriptComparisonType.DatabaseObject)
                {
                    // Holds the left session, because the left picker is re-initialized from the
                    // right one before the right picker can be given the old left session. Without
                    // it, the right side would get back its own session.
                    var tempConn = new MsSQLConnectionControl();
                    tempConn.Initialize(scriptComparison_SingleSource1.DatabaseConnection.Session);

                    // The left name, schema and type are captured here, before the left side is
                    // overwritten below.
                    var tmpString = scriptComparison_SingleSource1.ObjectName;

                    var tmpObjectSchema = scriptComparison_SingleSource1.ObjectSchema != String.Empty ?
                        scriptComparison_SingleSource1.ObjectSchema : Project.LeftDatabaseDatasource.ObjectSchema;

                    var tmpObjectType = scriptComparison_SingleSource1.ObjectType != String.Empty ?
                        scriptComparison_SingleSource1.ObjectType : Project.LeftDatabaseDatasource.ObjectType;

                    // The left project datasource takes the right object's schema and type in the
                    // same way, before the right one is overwritten.
                    Project.LeftDatabaseDatasource.ObjectSchema = scriptComparison_SingleSource2.ObjectSchema != String.Empty ?
                        scriptComparison_SingleSource2.ObjectSchema : Project.RightDatabaseDatasource.ObjectSchema;

                    Project.LeftDatabaseDatasource.ObjectType = scriptComparison_SingleSource2.ObjectType != String.Empty ?
                        scriptComparison_SingleSource2.ObjectType : Project.RightDatabaseDatasource.ObjectType;

                    // The left picker is re-initialized from the right session, and the right
                    // picker from the saved copy. Reversing these two lines would give both
                    // pickers the same session.
                    scriptComparison_SingleSource1.DatabaseConnection.Initialize(scriptComparison_SingleSource2.DatabaseConnection.Session);
                    scriptComparison_SingleSource2.DatabaseConnection.Initialize(tempConn.Session);

                    scriptComparison_SingleSource1.ObjectName = scriptComparison_SingleSource2.ObjectName;
                    scriptComparison_SingleSource2.ObjectName = tmpString;

                    // The right project datasource receives the old left schema and type.
                    Project.RightDatabaseDatasource.ObjectSchema = tmpObjectSchema;
                    Project.RightDatabaseDatasource.ObjectType = tmpObjectType;
                    return;
                }

                // Reached only when the two sides are in different modes, since both same-mode
                // cases have already returned. scriptType keeps the left picker's original mode
                // for the right side.
                var scriptType = scriptComparison_SingleSource1.ScriptType;
                // Left is a file and right is a database object. The left picker becomes the
                // database side and the right picker takes the old left path.
                if (scriptType == (int)ScriptComparisonType.ScriptFile)
                {
                    var tmpString = scriptComparison_SingleSource1.ScriptPath;
                    scriptComparison_SingleSource1.ScriptType = scriptComparison_SingleSource2.ScriptType;

                    // The right picker's name, schema and type are read before anything changes.
                    // Empty schema or type falls back to the right project datasource.
                    var tmpObjectName = scriptComparison_SingleSource2.ObjectName;
                    var objectSchema = scriptComparison_SingleSource2.ObjectSchema != String.Empty ?
                        scriptComparison_SingleSource2.ObjectSchema : Project.RightDatabaseDatasource.ObjectSchema;

                    var objectType = scriptComparison_SingleSource2.ObjectType != String.Empty ?
                        scriptComparison_SingleSource2.ObjectType : Project.RightDatabaseDatasource.ObjectType;

                    scriptComparison_SingleSource1.DatabaseConnection.Initialize(scriptComparison_SingleSource2.DatabaseConnection.Session);
                    scriptComparison_SingleSource1.ObjectName = tmpObjectName;

                    // Only the left project datasource is updated, because after the swap the
                    // right side is a file.
                    Project.LeftDatabaseDatasource.ObjectSchema = objectSchema;
                    Project.LeftDatabaseDatasource.ObjectType = objectType;

                    scriptComparison_SingleSource2.ScriptType = scriptType;
                    scriptComparison_SingleSource2.ScriptPath = tmpString;
                }
                else
                {
                    // Left is a database object and right is a file. The left object's details are
                    // saved before the left picker switches to file mode.
                    var tmpObjectName = scriptComparison_SingleSource1.ObjectName;

                    var tmpObjectSchema = scriptComparison_SingleSource1.ObjectSchema != string.Empty ?
                        scriptComparison_SingleSource1.ObjectSchema : Project.LeftDatabaseDatasource.ObjectSchema;

                    var tmpType = scriptComparison_SingleSource1.ObjectType != string.Empty?
                        scriptComparison_SingleSource1.ObjectType : Project.LeftDatabaseDatasource.ObjectType;

                    scriptComparison_SingleSource1.ScriptType = scriptComparison_SingleSource2.ScriptType;
                    scriptComparison_SingleSource1.ScriptPath = scriptComparison_SingleSource2.ScriptPath;
                    scriptComparison_SingleSource2.ScriptType = scriptType;

                    // The left picker's connection was not touched in this branch, so it still
                    // holds the old left session that is handed to the right picker.
                    scriptComparison_SingleSource2.DatabaseConnection.Initialize(scriptComparison_SingleSource1.DatabaseConnection.Session);
                    scriptComparison_SingleSource2.ObjectName = tmpObjectName;

                    // The right project datasource takes the old left schema and type. The left
                    // project datasource is not changed here.
                    Project.RightDatabaseDatasource.ObjectSchema = tmpObjectSchema;
                    Project.RightDatabaseDatasource.ObjectType = tmpType;
                }
            }
        }

        /// <summary>
        /// Sets the three gallery images in code.
        /// </summary>
        private void SetIcons()
        {
            giLeft.Image = Icons.SwapDownLeft.Large();
            giSwap.Image = Icons.SwapBothways.Large();
            giRight.Image = Icons.SwapDownRight.Large();
        }
    }
}
