/*
 * Keeps recently used folder names in an XML file at Utils.RecentFoldersFilename. Load returns the
 * text of each child of the root in file order. Save puts a new name at the front unless identical
 * text is already there, or creates the file with one entry when it is missing. The list is never
 * trimmed, and file or XML errors are not caught.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace SelsaRen.Compare.Classes
{
    public class RecentFolders
    {
        /// <summary>
        /// Used only when creating a new file; an existing file keeps whatever root element it has.
        /// </summary>
        private const string ROOT_NODE_NAME = "RecentFolders";
        private const string SUBNODE_NAME = "Folder";

        /// <summary>
        /// Reads recently used folder names
        /// </summary>
        /// <returns>List with recently used folders</returns>	
        #region public static IList<string> Load()
        public static IList<string> Load()
        {
            List<string> recentFoldersOut = new List<string>();
            if (File.Exists(Utils.RecentFoldersFilename))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(Utils.RecentFoldersFilename);
                // Child names are not checked, and since Save inserts at the front, the newest
                // entry comes first.
                foreach (XmlNode xmlNode in xmlDoc.DocumentElement.ChildNodes)
                {
                    recentFoldersOut.Add(xmlNode.InnerText);
                }
            }
            return recentFoldersOut;
        }
        #endregion

        /// <summary>
        /// Saves list of recently used folders
        /// </summary>
        /// <param name="newFolderName">Text to add in XML</param>
        #region public static void Save(string newFolderName)
        public static void Save(string newFolderName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (File.Exists(Utils.RecentFoldersFilename))
            {
                bool isPresentedInList = false;
                xmlDoc.Load(Utils.RecentFoldersFilename);
                XmlNode rootNode = xmlDoc.DocumentElement;

                XmlNode addFolder = xmlDoc.CreateElement(SUBNODE_NAME);
                addFolder.InnerText = newFolderName;

                foreach (XmlNode xmlNode in xmlDoc.DocumentElement.ChildNodes)
                {
                    // The comparison is exact and case-sensitive, so "C:\A" and "c:\A" become
                    // separate entries; an existing match stays where it is instead of moving to
                    // the front.
                    if (xmlNode.InnerText == addFolder.InnerText)
                    {
                        isPresentedInList = true;
                        break;
                    }
                }
                if (!isPresentedInList)
                {
                    rootNode.InsertBefore(addFolder, rootNode.FirstChild);
                }
            }
            else
            {
                XmlNode rootNode = xmlDoc.CreateElement(ROOT_NODE_NAME);
                xmlDoc.AppendChild(rootNode);

                XmlNode addFolder  = xmlDoc.CreateElement(SUBNODE_NAME);
                addFolder.InnerText = newFolderName;
                rootNode.AppendChild(addFolder);
            }
            // Rewrites the whole file, even when nothing was added.
            xmlDoc.Save(Utils.RecentFoldersFilename);
        }
        #endregion
    }
}
