// Stand-in for the CAM system, the host program that opens the TDM2CAM dialogs as a plug-in; it is
// not rebuilt. CAMDocument is a plain document opened from a small XML part file (sample:
// examples/TDM2CAMHost/Sample.part.xml) that keeps what the dialogs hand to the CAM system.
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace CAMSystem
{
    public class CAMTool
    {
        public string Id;
        public string CAMClass;
        public Dictionary<string, string> Parameters = new Dictionary<string, string>();
        public Dictionary<string, string> SelectedSpeedsAndFeeds = new Dictionary<string, string>();
    }

    public class CAMDocument
    {
        public List<string> PartMaterials = new List<string>();
        public string NCProgramName;
        public List<string> ProgramToolIds = new List<string>();
        public List<int> ProgramToolNbs = new List<int>();
        public List<double> ProgramToolCutTimes = new List<double>();
        public string OperationToolId;
        public List<KeyValuePair<string, string>> OperationSpeedsAndFeeds = new List<KeyValuePair<string, string>>();
        public List<CAMTool> CreatedTools = new List<CAMTool>();

        public CAMDocument(string sPartFile)
        {
            XElement part = XDocument.Load(sPartFile).Root;
            PartMaterials.AddRange(part.Elements("material").Select(m => m.Value));
            XElement program = part.Element("program");
            NCProgramName = (string)program.Attribute("name");
            foreach (XElement tool in program.Elements("tool"))
            {
                ProgramToolIds.Add((string)tool.Attribute("id"));
                ProgramToolNbs.Add((int)tool.Attribute("number"));
                ProgramToolCutTimes.Add(double.Parse((string)tool.Attribute("cuttime"), CultureInfo.InvariantCulture));
            }
            OperationToolId = (string)part.Element("operation").Attribute("tool");
        }

        public string TempDirectory
        {
            get { return Path.GetTempPath(); }
        }

        public Image GetClassIcon(string sCAMClass)
        {
            return new Bitmap(48, 48);
        }

        /// <summary>
        /// Creates a tool from a ToolImport XML: its class, parameter values and the speeds and
        /// feeds row marked selected.
        /// </summary>
        public bool CreateTool(string sToolId, string sXMLFile)
        {
            XElement toolClass = XDocument.Load(sXMLFile).Root.Element("tools").Element("ToolSerializer").Elements().First();
            CAMTool tool = new CAMTool();
            tool.Id = sToolId;
            tool.CAMClass = toolClass.Name.LocalName;
            foreach (XElement parameter in toolClass.Elements().Where(e => e.Name != "SpeedsAndFeeds"))
            {
                tool.Parameters[parameter.Name.LocalName] = parameter.Value;
            }
            XElement selected = toolClass.Element("SpeedsAndFeeds").Elements().FirstOrDefault(r => (string)r.Attribute("selected") == "true");
            if (selected != null)
            {
                foreach (XElement value in selected.Elements())
                {
                    tool.SelectedSpeedsAndFeeds[value.Name.LocalName] = value.Value;
                }
            }
            CreatedTools.Add(tool);
            return true;
        }

        public void ApplySpeedsAndFeeds(List<KeyValuePair<string, string>> values)
        {
            OperationSpeedsAndFeeds.Clear();
            OperationSpeedsAndFeeds.AddRange(values);
        }
    }
}
