/*
 * Reads one comparison side from an XML element: the element's local name gives the side and its
 * text gives the path.
 */
using System.IO;
using System.Xml.Linq;

namespace SelsaRen.Compare.Classes
{
    class ExplorerFile
    {
        public ExplorerFile(XElement element)
        {
            // Throws if the local name matches no ExplorerFileSide member, and the match is
            // case-sensitive.
            this.Side = (ExplorerFileSide)System.Enum.Parse(typeof(ExplorerFileSide), element.Name.LocalName);
            this.Path = element.Value;
            this.IsSet = !string.IsNullOrWhiteSpace(this.Path);
            // An empty or nonexistent path is classed as File.
            this.Type = Directory.Exists(this.Path) ? ExplorerFileType.Folder : ExplorerFileType.File;
        }

        public bool IsSet { get; private set; }

        public string Path { get; private set; }

        public ExplorerFileSide Side { get; private set; }

        public ExplorerFileType Type { get; private set; }
    }
}
