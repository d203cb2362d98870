// Stand-in for ClrTlsExtWrapper, the tool database's (TDM) wrapper, which can't be had here. It
// holds only what EvmeVanity and IXVANOR2CAMToolParameterUtility call, and does that work on a
// plain XML data file that TDM2CAM.ini names (sample: SampleData/TDM2CAM.ini, SampleData/TDM.xml).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ClrTlsExtWrapper
{
    public class MappingValPart
    {
        public string sVal = "";
        // Tool cutting data: tech index and tech step of the row; tool list: the list position.
        public List<string> lsKeyVal = new List<string>();
    }

    public class MappingVal
    {
        public string sParameterName = "";
        public string sParameterId = "";
        public int Category;
        public int HiddenFlag;
        public Dictionary<int, MappingValPart> Val = new Dictionary<int, MappingValPart>();
    }

    public class clrMappingValBase
    {
        public string m_sParameterId = "";
        public Dictionary<int, MappingValPart> m_Val = new Dictionary<int, MappingValPart>();
    }

    public class clrMappingParameterFilter
    {
    }

    public class clrListList
    {
        public string sToolId;
        public short shToolType;
        public string sToolNum;
        public string sCutTime;

        public clrListList(string toolId, short toolType, string toolNum, string cutTime)
        {
            sToolId = toolId;
            shToolType = toolType;
            sToolNum = toolNum;
            sCutTime = cutTime;
        }
    }

    public static class WrapperException
    {
        public class InternalException : Exception
        {
            private int _iErrMsgNr;

            public InternalException(int iErrMsgNr, string sMessage) : base(sMessage)
            {
                _iErrMsgNr = iErrMsgNr;
            }

            public int GetErrMsgNr()
            {
                return _iErrMsgNr;
            }

            public string GetLastInnerMsg()
            {
                return Message;
            }
        }

        public class InitializationException : Exception
        {
            public InitializationException(string sMessage) : base(sMessage)
            {
            }
        }
    }

    /// <summary>
    /// One mapping (module "MTCAM" for tools, "MLCAM" for tool lists) to one CAM system, and the
    /// tool or tool list it has loaded.
    /// </summary>
    public class clrMapping
    {
        // Every clrMapping on the same data file reads and writes this one document.
        private static Dictionary<string, XDocument> _dataFiles = new Dictionary<string, XDocument>();

        private string _sIniDir = "";
        private string _sDataFile = null;
        private List<Tuple<string, string>> _systemData = new List<Tuple<string, string>>();
        private XElement _mapping = null;
        private XElement _loaded = null;

        private XElement Data
        {
            get { return _dataFiles[_sDataFile].Root; }
        }

        /// <summary>
        /// Reads the ini: DataFile (relative to the ini) and the system data. False when it names
        /// no data file.
        /// </summary>
        public bool Init(string sIniFile)
        {
            _sIniDir = Path.GetDirectoryName(Path.GetFullPath(sIniFile));
            _sDataFile = null;
            _systemData.Clear();

            foreach (string sLine in File.ReadAllLines(sIniFile))
            {
                int iEqual = sLine.IndexOf('=');
                if (iEqual < 0)
                    continue;

                string sKey = sLine.Substring(0, iEqual).Trim();
                string sValue = sLine.Substring(iEqual + 1).Trim();
                if (sKey != "DataFile")
                    _systemData.Add(new Tuple<string, string>(sKey, sValue));
                else if (sValue != "")
                    _sDataFile = Path.Combine(_sIniDir, sValue);
            }

            if (_sDataFile == null)
                return false;

            try
            {
                _dataFiles[_sDataFile] = XDocument.Load(_sDataFile);
            }
            catch (XmlException ex)
            {
                throw new WrapperException.InternalException(1, "Data file " + _sDataFile + " is damaged: " + ex.Message);
            }
            catch (Exception ex)
            {
                throw new WrapperException.InitializationException("Data file " + _sDataFile + " can't be read: " + ex.Message);
            }
            return true;
        }

        public bool tlsMappingCreate(string sModule, string sDestExtSysId, string sSrcExtSysFriendId)
        {
            _mapping = Data.Elements("mapping").FirstOrDefault(m => (string)m.Attribute("module") == sModule && (string)m.Attribute("system") == sDestExtSysId);
            return _mapping != null;
        }

        /// <summary>
        /// Loads the tool (MTCAM) or the tool list (MLCAM) with that ID.
        /// </summary>
        public bool InitAndMap(string sId)
        {
            string sKind = (string)_mapping.Attribute("module") == "MLCAM" ? "list" : "tool";
            _loaded = Data.Elements(sKind).FirstOrDefault(e => (string)e.Attribute("id") == sId);
            return _loaded != null;
        }

        private XElement LoadedClass()
        {
            if (_loaded == null)
                return null;
            return _mapping.Elements("class").FirstOrDefault(c => (string)c.Attribute("id") == (string)_loaded.Attribute("class"));
        }

        public void GetDestClassId(ref string sDestClassId)
        {
            XElement cls = LoadedClass();
            if (cls != null)
                sDestClassId = (string)cls.Attribute("cam");
        }

        public void GetDestClassGroupId(ref string sDestClassGroupId)
        {
            XElement cls = LoadedClass();
            if (cls != null)
                sDestClassGroupId = (string)cls.Attribute("group");
        }

        public short GetToolClassType()
        {
            XElement cls = LoadedClass();
            return cls == null ? (short)0 : (short)cls.Attribute("type");
        }

        public int GetMetricOrInch()
        {
            return (int)_loaded.Attribute("units");
        }

        public void GetItemId(ref string sItemId)
        {
            if (_loaded != null)
                sItemId = (string)_loaded.Attribute("id");
        }

        public void GetCadId(ref string sCadId)
        {
            if (_loaded != null)
                sCadId = (string)_loaded.Attribute("cad");
        }

        /// <summary>
        /// New objects on every call, keyed by CAM parameter name. Parts are keyed 0, 1, 2 … by the
        /// cutting data row (category 4) or the list position; other tool values have part 0.
        /// bIncludeEmpty also gives the parameters that have no value, a tool's with an empty part 0.
        /// </summary>
        public void GetDestParameterMap(ref Dictionary<string, MappingVal> map, bool bIncludeEmpty)
        {
            if (_loaded == null)
                return;

            foreach (XElement param in _mapping.Elements("param"))
            {
                MappingVal val = new MappingVal();
                val.sParameterName = (string)param.Attribute("name");
                val.sParameterId = (string)param.Attribute("id");
                val.Category = (int?)param.Attribute("category") ?? 0;
                val.HiddenFlag = (int?)param.Attribute("hidden") ?? 0;

                List<XElement> holders = new List<XElement> { _loaded };
                if (_loaded.Name == "list")
                    holders = _loaded.Elements("position").ToList();
                else if (4 == val.Category)
                    holders = _loaded.Elements("row").ToList();

                for (int i = 0; i < holders.Count; i++)
                {
                    XElement value = holders[i].Elements("value").FirstOrDefault(v => (string)v.Attribute("id") == val.sParameterId);
                    if (value == null)
                        continue;

                    MappingValPart part = new MappingValPart();
                    part.sVal = value.Value;
                    if (holders[i].Name == "row")
                        part.lsKeyVal.AddRange(new string[] { (string)holders[i].Attribute("index"), (string)holders[i].Attribute("step") });
                    else if (holders[i].Name == "position")
                        part.lsKeyVal.Add((string)holders[i].Attribute("listpos"));
                    val.Val.Add(i, part);
                }

                if (bIncludeEmpty && 0 == val.Val.Count && 4 != val.Category && _loaded.Name == "tool")
                    val.Val.Add(0, new MappingValPart());

                if (bIncludeEmpty || 0 < val.Val.Count)
                    map[(string)param.Attribute("key")] = val;
            }
        }

        /// <summary>
        /// For each tool of that CAM class: "_Id", then each parameter of lString the tool has.
        /// </summary>
        public void GetToolListByDestClass(ref List<List<clrMappingValBase>> vToollist, string sDestClassId, List<string> lString, List<clrMappingParameterFilter> vFilter)
        {
            foreach (XElement cls in _mapping.Elements("class").Where(c => (string)c.Attribute("cam") == sDestClassId))
            {
                foreach (XElement tool in Data.Elements("tool").Where(t => (string)t.Attribute("class") == (string)cls.Attribute("id")))
                {
                    List<clrMappingValBase> vTool = new List<clrMappingValBase>();
                    vTool.Add(NewValBase("_Id", (string)tool.Attribute("id")));
                    foreach (string sParameterId in lString)
                    {
                        XElement value = tool.Elements("value").FirstOrDefault(v => (string)v.Attribute("id") == sParameterId);
                        if (value != null)
                            vTool.Add(NewValBase(sParameterId, value.Value));
                    }
                    vToollist.Add(vTool);
                }
            }
        }

        private static clrMappingValBase NewValBase(string sParameterId, string sValue)
        {
            clrMappingValBase valBase = new clrMappingValBase();
            valBase.m_sParameterId = sParameterId;
            valBase.m_Val.Add(0, new MappingValPart { sVal = sValue });
            return valBase;
        }

        public void GetSolidDir(ref string sSolidDir)
        {
            sSolidDir = Path.Combine(_sIniDir, (string)Data.Attribute("solidDir") ?? "");
        }

        public void GetImageDir(ref string sImageDir)
        {
            sImageDir = Path.Combine(_sIniDir, (string)Data.Attribute("imageDir") ?? "");
        }

        public void GetSystemData(ref List<Tuple<string, string>> listSysdata)
        {
            listSysdata.AddRange(_systemData);
        }

        public void GetDestExtSysVersion(ref string sVersion)
        {
            sVersion = (string)Data.Attribute("version") ?? "";
        }

        /// <summary>
        /// One entry per tool list: LISTID, MACHINENAME, NCPROGRAM and PARTNAME.
        /// </summary>
        public void GetListData(ref List<List<Tuple<string, string>>> listData)
        {
            foreach (XElement list in Data.Elements("list"))
            {
                listData.Add(Tuples(list, "LISTID", "id", "MACHINENAME", "machine", "NCPROGRAM", "program", "PARTNAME", "part"));
            }
        }

        /// <summary>
        /// One entry per position of the list: LISTLISTPOS, ID, TECHNOPOS, TOOLNUMBER and CUTTIME.
        /// </summary>
        public void GetListListData(ref List<List<Tuple<string, string>>> listListData, string sListId)
        {
            XElement list = FindList(sListId);
            if (list == null)
                return;

            foreach (XElement position in list.Elements("position"))
            {
                listListData.Add(Tuples(position, "LISTLISTPOS", "listpos", "ID", "tool", "TECHNOPOS", "techno", "TOOLNUMBER", "number", "CUTTIME", "cuttime"));
            }
        }

        private static List<Tuple<string, string>> Tuples(XElement element, params string[] namesAndAttributes)
        {
            List<Tuple<string, string>> tuples = new List<Tuple<string, string>>();
            for (int i = 0; i < namesAndAttributes.Length; i += 2)
            {
                tuples.Add(new Tuple<string, string>(namesAndAttributes[i], (string)element.Attribute(namesAndAttributes[i + 1]) ?? ""));
            }
            return tuples;
        }

        private XElement FindList(string sListId)
        {
            return Data.Elements("list").FirstOrDefault(l => (string)l.Attribute("id") == sListId);
        }

        public bool ListExists(string sListId)
        {
            return FindList(sListId) != null;
        }

        /// <summary>
        /// Creates the list or updates it, then writes the data file. With shReplace not 0 all its
        /// positions are deleted first; else each position given updates the one at its place,
        /// keeping that one's other data, or is added.
        /// </summary>
        public bool UpSertList(string sListId, string sProgram, string sPart, string sMachine, List<clrListList> lListData, short shReplace, short shIntersection)
        {
            XElement list = FindList(sListId);
            if (list == null)
            {
                list = new XElement("list", new XAttribute("id", sListId));
                Data.Add(list);
            }
            list.SetAttributeValue("machine", sMachine);
            list.SetAttributeValue("program", sProgram);
            list.SetAttributeValue("part", sPart);
            if (shReplace != 0)
                list.Elements("position").Remove();

            for (int i = 0; i < lListData.Count; i++)
            {
                string sListPos = (i + 1).ToString();
                XElement position = list.Elements("position").FirstOrDefault(p => (string)p.Attribute("listpos") == sListPos);
                if (position == null)
                {
                    position = new XElement("position", new XAttribute("listpos", sListPos), new XAttribute("techno", ""));
                    list.Add(position);
                }
                position.SetAttributeValue("tool", lListData[i].sToolId);
                position.SetAttributeValue("number", lListData[i].sToolNum);
                position.SetAttributeValue("cuttime", lListData[i].sCutTime);
            }

            try
            {
                _dataFiles[_sDataFile].Save(_sDataFile);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
