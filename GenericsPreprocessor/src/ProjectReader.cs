/*
 * Reads an MSBuild project file and lists the C# files it compiles. The file text is loaded in the
 * constructor and parsed only when GetFileList is called.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml;
using GenericsPreprocessor;

namespace GenericsPreprocessor
{
    class ProjectReader
    {
        private string xml;
        public ProjectReader(string fileLocation)
        {
            xml = File.ReadAllText(fileLocation);
        }

        internal string[] GetFileList()
        {

            var doc = new System.Xml.XmlDocument();
            doc.LoadXml(xml);


            // Only the root element's children are searched, so the XML declaration and comments
            // around the root do not matter.
            var compileGroups = doc.DocumentElement.ChildNodes.OfType<XmlNode>().Where(a => a.Name.Equals("ItemGroup"));
            // Only Compile items directly inside a top-level ItemGroup count, and element names
            // compare case-sensitively.
            var compileItems =
                from XmlNode a in compileGroups
                from XmlNode b in a.ChildNodes
                where b.Name.Equals("Compile")
                select b;

            {
                var fileAttributes = compileItems.Select(a => a.Attributes["Include"]);
                // Items whose Include doesn't end in .cs, in any case, are dropped.
                var fileNames = fileAttributes.Select(a => a.Value).Where(a => a.EndsWith(".cs", StringComparison.OrdinalIgnoreCase)).ToArray();
                return fileNames;
            }
        }
    }
}
