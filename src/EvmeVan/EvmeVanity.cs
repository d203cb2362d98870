/*
 * Reads tool data from an external tool database through two static wrapper mappings and writes a
 * small text log to the temp folder. ConntectToDB must run first; it initialises both mappings
 * from one ini file and then creates the parameter utility. InitializeMapping is called next and
 * creates an "MTCAM" mapping on the first object and an "MLCAM" mapping on the second. After that,
 * LoadTool or LoadToolList selects what the getters read. Almost every public method checks the
 * mapping or utility for null, so calls made before a successful connect return empty, default or
 * "undefined" results instead of failing.
 */
using ClrTlsExtWrapper;
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using NorvaRixInterface;

namespace EvmeVan
{
    public class EvmeVanity
    {
        /// <summary>
        /// Static, so every instance shares it, and ConntectToDB on any instance replaces it for
        /// all of them. It serves single-tool loading, every getter and the list writes.
        /// </summary>
        private static ClrTlsExtWrapper.clrMapping _mapping = null;
        /// <summary>
        /// Also static and initialised from the same ini file; apart from InitializeMapping and the
        /// utility constructor, only LoadToolList uses it.
        /// </summary>
        private static ClrTlsExtWrapper.clrMapping _mappingMLCAM = null;

        /// <summary>
        /// Stays null until both mappings have initialised, so SaveToolAsXML, GetToolTechnoTable
        /// and the list overwrite in GetToolDetails do nothing before that.
        /// </summary>
        private NorvaRix.IXVANOR2CAMToolParameterUtility _CAMToolParaUtility;

        /// <summary>
        /// Stays null when none of the candidate log files could be opened.
        /// </summary>
        private System.IO.StreamWriter tr;

        /// <summary>
        /// Flushing after each line keeps the log complete even if the finalizer never runs.
        /// </summary>
        public void DebugWrite(string DebugInfo)
        {
            if (null != tr)
            {
                tr.WriteLine(DebugInfo);
                tr.Flush();
            }
        }

        /// <summary>
        /// When tr is null, Close throws a NullReferenceException, which the catch absorbs, so the
        /// finalizer never lets an exception escape.
        /// </summary>
        ~EvmeVanity()
        {
            try
            {
                tr.Close();
            }
            catch (System.Exception)
            {
                // Handle file writing exceptions.
            }
        }

        /// <summary>
        /// Tries IXVANOR2CAMInterface0.log to IXVANOR2CAMInterface10.log in the temp folder and
        /// keeps the first one that can be opened, e.g. when another instance holds file 0. If all
        /// eleven fail, tr stays null and DebugWrite writes nothing.
        /// </summary>
        public EvmeVanity()
        {
            int i = 0;
            int iNrMax = 10;

            // check for a free log file
            for (i = 0; i <= iNrMax; ++i)
            {
                // GetTempPath ends with a directory separator, so plain concatenation gives, for i
                // = 3, a path like "<temp>\IXVANOR2CAMInterface3.log".
                string name = System.IO.Path.GetTempPath();

                name += "IXVANOR2CAMInterface";
                name += i;
                name += ".log";

                try
                {
                    // This StreamWriter constructor creates the file or overwrites it, so the log
                    // from an earlier run under the same name is lost.
                    tr = new System.IO.StreamWriter(name);
                }
                catch (System.Exception)
                {
                    // Handle file writing exceptions.
                    continue;
                }

                // getting here we have a usable log file
                break;
            }
        }

        /// <summary>
        /// Every call recreates both mappings, even when a connection already exists, and the new
        /// mappings replace the old ones for all instances. A missing ini file, or either Init
        /// returning false, gives false. The two wrapper exception types are rethrown as plain
        /// Exception.
        /// </summary>
        public bool ConntectToDB(string sIniFile)
        {
            _mapping = new clrMapping();
            _mappingMLCAM = new clrMapping();

            string configName = sIniFile;

            DebugWrite("Connect: using " + configName);

            try
            {
                // Short-circuit evaluation means a missing file skips both Init calls, and
                // _mappingMLCAM.Init runs only when _mapping.Init returned true.
                if (System.IO.File.Exists(configName) == true
                    && _mapping.Init(configName) == true
                    && _mappingMLCAM.Init(configName) == true)
                {
                    _bIXVANORConnected = true;
                    DebugWrite("connection ok!");
                }
                else
                {
                    _bIXVANORConnected = false;
                    DebugWrite("Error while initialize mapping!");
                    // Both are cleared, so no loader calls InitAndMap on a failed init.
                    _mapping = null;
                    _mappingMLCAM = null;
                    return false;
                }
            }
            catch (ClrTlsExtWrapper.WrapperException.InternalException ex)
            {
                // The rethrown Exception carries only the inner message, so callers lose the
                // wrapper exception type and the error number, which appears only in the log.
                DebugWrite("Error while initialize mapping!\n" + ex.GetErrMsgNr() + "\n" + ex.GetLastInnerMsg());
                throw new Exception(ex.GetLastInnerMsg());
            }
            catch (ClrTlsExtWrapper.WrapperException.InitializationException ix)
            {
                DebugWrite("Error while connecting to IXVANOR!\n" + ix.Message);
                // The caller sees only the ini path; the wrapper's own message is written only to
                // the log.
                throw new Exception("Error while connecting to IXVANOR!\nPlease check ini file (" + sIniFile + ")");
            }

            // Only the success path reaches this line: the failure branch returns, and both catch
            // blocks throw.
            _CAMToolParaUtility = new NorvaRix.IXVANOR2CAMToolParameterUtility(ref _mapping, ref _mappingMLCAM);

            return true;
        }

        /// <summary>
        /// The two flags are per instance while the mappings are static, so this reflects only
        /// calls made on this instance.
        /// </summary>
        public bool IsConnected()
        {
            return (_bIXVANORConnected && _MappingInitialized);
        }

        bool _bIXVANORConnected = false;
        bool _MappingInitialized = false;

        /// <summary>
        /// The flag is reset first, so a failed call, or a call made before a connect, makes
        /// IsConnected false. Only the MTCAM result counts; the MLCAM call's return value is
        /// discarded.
        /// </summary>
        public bool InitializeMapping(string destExtSysId, string srcExtSysFriendId = "")
        {
            _MappingInitialized = false;

            if (null != _mapping)
            {
                _MappingInitialized = _mapping.tlsMappingCreate("MTCAM", destExtSysId, srcExtSysFriendId);

                // ConntectToDB assigns and clears both mappings together, so _mappingMLCAM is set
                // whenever _mapping is.
                _mappingMLCAM.tlsMappingCreate("MLCAM", destExtSysId, srcExtSysFriendId);
            }

            return _MappingInitialized;
        }

        /// <summary>
        /// Any exception from InitAndMap becomes false, as does a call made before a successful
        /// connect.
        /// </summary>
        public bool LoadTool(string toolId)
        {
            bool bOk = false;
            if (null != _mapping)
            {
                try
                {
                    bOk = _mapping.InitAndMap(toolId);
                }
                catch (System.Exception)
                {
                    bOk = false;
                }
            }

            return bOk;
        }

        /// <summary>
        /// Same pattern as LoadTool, but it loads a tool list id into the MLCAM mapping.
        /// </summary>
        public bool LoadToolList(string sToollistId)
        {
            bool bOk = false;
            if (null != _mappingMLCAM)
            {
                try
                {
                    bOk = _mappingMLCAM.InitAndMap(sToollistId);
                }
                catch (System.Exception)
                {
                    bOk = false;
                }
            }

            return bOk;
        }

        /// <summary>
        /// Both outputs start as "undefined" and keep that value when there is no mapping.
        /// </summary>
        public void GetLoadedCAMClass(ref string CAMClass, ref string CAMSubClass)
        {
            CAMClass = "undefined";
            CAMSubClass = "undefined";

            if (null != _mapping)
            {
                _mapping.GetDestClassId(ref CAMClass);
                _mapping.GetDestClassGroupId(ref CAMSubClass);
            }
        }

        /// <summary>
        /// Appends to listOfTools without clearing it, so the returned count includes entries that
        /// were already there. Each inner list from the wrapper becomes one dictionary from
        /// parameter id to value, with lString passed through to the wrapper and an empty filter
        /// list.
        /// </summary>
        public int GetAllMatchingTools(string sDestClassId, ref List<Dictionary<string, string>> listOfTools, ref List<string> lString)
        {
            if (null != _mapping)
            {
                try
                {
                    // get matching _Id from IXVANOR
                    List<clrMappingParameterFilter> vSingleFilter = new List<clrMappingParameterFilter>();

                    List<List<clrMappingValBase>> vToollist = new List<List<clrMappingValBase>>();
                    _mapping.GetToolListByDestClass(ref vToollist, sDestClassId, lString, vSingleFilter);


                    for (int i = 0; i < vToollist.Count; i++)
                    {
                        Dictionary<string, string> dictToolparameter = new Dictionary<string, string>();

                        for (int k = 0; k < vToollist[i].Count; k++)
                        {
                            string sParameterValue = "undefined";
                            clrMappingValBase tooldata = vToollist[i][k];

                            Dictionary<int, MappingValPart> dictDataParts = tooldata.m_Val;
                            // With several parts, the part enumerated last wins: parts {0:"A",
                            // 1:"B"} give "B". A value with no parts keeps "undefined".
                            foreach (KeyValuePair<int, ClrTlsExtWrapper.MappingValPart> keyvalue in dictDataParts)
                            {
                                sParameterValue = keyvalue.Value.sVal;
                            }

                            // Add throws on a duplicate parameter id; the catch below passes
                            // that on, so the caller reports it.
                            dictToolparameter.Add(tooldata.m_sParameterId, sParameterValue);
                        }

                        listOfTools.Add(dictToolparameter);
                    }
                }
                catch (System.Exception)
                {
                    throw;
                }
            }

            // Returned even without a mapping, giving the caller's existing count.
            return listOfTools.Count;
        }

        /// <summary>
        /// Clears listOfTools first, unlike GetAllMatchingTools, and reads through _mapping rather
        /// than the MLCAM mapping. For example, the row [("ID","T1"), ("TECHNOPOS","2")] with
        /// lString {"ID"} gives {"_Id":"T1", "TechIndex":"2", "ID":"T1"}.
        /// </summary>
        public int GetAllToolListTools(string sToollistId, ref List<Dictionary<string, string>> listOfTools, ref List<string> lString)
        {
            listOfTools.Clear();

            if (null != _mapping)
            {
                try
                {
                    // get matching _Id from IXVANOR
                    List<List<System.Tuple<string, string>>> vToolListID = new List<List<Tuple<string, string>>>();
                    _mapping.GetListListData(ref vToolListID, sToollistId);

                    for (int i = 0; i < vToolListID.Count; i++)
                    {
                        Dictionary<string, string> dictToolList = new Dictionary<string, string>();

                        List<System.Tuple<string, string>> vListTool = vToolListID[i];

                        for (int k = 0; k < vListTool.Count; k++)
                        {
                            // Only keys listed in lString are copied under their own names; "ID"
                            // and "TECHNOPOS" are always copied under their aliases.
                            bool bFound = lString.Contains(vListTool[k].Item1);

                            if (vListTool[k].Item1 == "ID")
                            {
                                dictToolList.Add("_Id", vListTool[k].Item2);
                            }

                            if (vListTool[k].Item1 == "TECHNOPOS")
                            {
                                dictToolList.Add("TechIndex", vListTool[k].Item2);
                            }

                            // If a row repeats a key, Add throws, and the rethrow below passes
                            // that exception to the caller.
                            if (bFound)
                            {
                                dictToolList.Add(vListTool[k].Item1, vListTool[k].Item2);
                            }
                        }

                        listOfTools.Add(dictToolList);
                    }
                }
                catch (System.Exception)
                {
                    throw;
                }
            }

            return listOfTools.Count;
        }

        public void GetSolidDir(ref string SolidDir)
        {
            SolidDir = "";

            string str = "";
            // Like the loaders, this gives an empty result before ConntectToDB has succeeded.
            if (null != _mapping)
                _mapping.GetSolidDir(ref str);

            // Every semicolon anywhere in the path is removed, so "D:\Solids;" becomes
            // "D:\Solids".
            SolidDir = str.Replace(";", "");
        }
        public void GetImageDir(ref string BMPDir)
        {
            BMPDir = "";

            string str = "";
            if (null != _mapping)
                _mapping.GetImageDir(ref str);

            BMPDir = str.Replace(";", "");
        }
        /// <summary>
        /// Builds "[server/instance] user [version]". For example, DBServerName "srv", DataSource
        /// "inst", UserId "u1" and version "7" give "[srv/inst] u1 [7]". A missing key leaves its
        /// slot empty, and a repeated key keeps its last value.
        /// </summary>
        public void GetSystemData(ref string sSystemData)
        {
            sSystemData = "";
            if (null == _mapping)
                return;

            List<Tuple<string, string>> listSysdata = new List<Tuple<string, string>>();
            _mapping.GetSystemData(ref listSysdata);

            string sUserID = "";
            string sIXVANORInstance = "";
            string sDBServerName = "";

            for (int i = 0; i < listSysdata.Count; i++)
            {
                Tuple<string, string> tupleval = listSysdata[i];

                if (tupleval.Item1 == "UserId")
                {
                    sUserID = tupleval.Item2;
                }
                else if (tupleval.Item1 == "DBServerName")
                {
                    sDBServerName = tupleval.Item2;
                }
                else if (tupleval.Item1 == "DataSource")
                {
                    sIXVANORInstance = tupleval.Item2;
                }
            }
            string sIXVANORVersion = "";
            _mapping.GetDestExtSysVersion(ref sIXVANORVersion);

            sSystemData = "[" + sDBServerName + "/" + sIXVANORInstance + "] " + sUserID + " [" + sIXVANORVersion + "]";
        }

        /// <summary>
        /// Does nothing until ConntectToDB has succeeded and created the utility.
        /// </summary>
        public void SaveToolAsXML(string XMLFileName, int selectedTechnoIndex, string sToolList, string sToolListPos)
        {
            if (null != _CAMToolParaUtility)
            {
                _CAMToolParaUtility.SaveToolAsXML(XMLFileName, selectedTechnoIndex, sToolList, sToolListPos);
            }
        }

        /// <summary>
        /// Appends name/value pairs to listParameters without clearing it. Parameters with an empty
        /// resulting value are skipped, so nothing is added without a mapping.
        /// </summary>
        public void GetToolParameter(ref List<KeyValuePair<string, string>> listParameters, int iCategory, int selectedTechnoIndex)
        {
            Dictionary<string, MappingVal> map = new Dictionary<string, MappingVal>();

            if (null != _mapping)
                _mapping.GetDestParameterMap(ref map, true);

            ClrTlsExtWrapper.MappingVal sParameterSetup;
            foreach (KeyValuePair<string, ClrTlsExtWrapper.MappingVal> kv in map)
            {
                string sParameterValue = "";

                string sParameterName = kv.Key;
                sParameterSetup = kv.Value;

                // An iCategory of 0 or less takes every parameter; an iCategory of 3 takes only
                // parameters whose Category is 3.
                if ((0 >= iCategory) || (sParameterSetup.Category == iCategory))
                {
                    Dictionary<int, MappingValPart> dict = sParameterSetup.Val;
                    foreach (KeyValuePair<int, ClrTlsExtWrapper.MappingValPart> kv2 in dict)
                    {
                        // Category SANDF holds cutting data per technology index, so only the part
                        // whose key equals selectedTechnoIndex is used; other categories take the
                        // last part.
                        if ((int)eMappingCategory.SANDF == sParameterSetup.Category)
                        {
                            if (selectedTechnoIndex == kv2.Key)
                            {
                                sParameterValue = kv2.Value.sVal;
                            }
                        }
                        else
                        {
                            sParameterValue = kv2.Value.sVal;
                        }
                    }

                    // This also drops a SANDF parameter that has no part for the selected techno
                    // index.
                    if ("" != sParameterValue)
                    {
                       listParameters.Add(new KeyValuePair<string, string>(sParameterName, sParameterValue));
                    }
                }
            }
        }

        /// <summary>
        /// The list always ends up cleared first, and it stays empty when there is no mapping.
        /// </summary>
        public void GetAllToolLists(ref List<List<System.Tuple<string, string>>> listlisttuplestringstring)
        {
            listlisttuplestringstring.Clear();

            if ((null != _mapping) && (0 == listlisttuplestringstring.Count))
            {
                _mapping.GetListData(ref listlisttuplestringstring);
            }
        }

        /// <summary>
        /// The four lists are paired by index, and pairing stops at the shortest, so 3 ids with 2
        /// types yield 2 positions. The method shows modal message boxes and reports the outcome
        /// only through them.
        /// </summary>
        public void SaveToolList(string sListID, string sProgram, string sPart, string sMachine, ref List<string> ListToolID, ref List<short> ListToolType, ref List<string> ListToolNum, ref List<string> ListCutTime)
        {
            if (null != _mapping)
            {
                List<ClrTlsExtWrapper.clrListList> lListData = new List<ClrTlsExtWrapper.clrListList>();

                // Each position takes the id, type, number and cut time found at the same index in
                // the four lists.
                for (int i = 0; (i < ListToolID.Count) && (i < ListToolType.Count) && (i < ListToolNum.Count) && (i < ListCutTime.Count); i++)
                {
                    ClrTlsExtWrapper.clrListList sinListData = new ClrTlsExtWrapper.clrListList(ListToolID[i], ListToolType[i], ListToolNum[i], ListCutTime[i]);

                    lListData.Add(sinListData);
                }

                // shReplace is 1 when the user confirms that an existing list's positions are
                // deleted first.
                short shReplace = 0;
                short shIntersection = 2;

                // The confirmation prompt appears only for a list id that already exists; a new
                // list is written with shReplace 0.
                bool bReplace = _mapping.ListExists(sListID);
                if (bReplace)
                {
                    DialogResult d = MessageBox.Show("List " + sListID + " already exists!\nDelete all tool positions first?", "Confirm", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);

                    // Cancel returns before UpSertList, so nothing is written and no result
                    // message appears.
                    if (d == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                    shReplace = 1;
                }

                // The result is shown to the user but not returned, so the caller cannot tell
                // success from failure.
                Boolean bRes = _mapping.UpSertList(sListID, sProgram, sPart, sMachine, lListData, shReplace, shIntersection);

                if (bRes)
                {
                    System.Windows.Forms.MessageBox.Show("Transfer List " + sListID + " successful");
                    return;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Transfer List " + sListID + " failed");
                    return;
                }
            }
        }

        /// <summary>
        /// Gives an empty string when no mapping exists.
        /// </summary>
        public string GetItemID()
        {
            string sItemID = "";
            if (null != _mapping)
                _mapping.GetItemId(ref sItemID);

            return sItemID;
        }
        /// <summary>
        /// Same pattern as GetItemID, but for the CAD id.
        /// </summary>
        public string GetCADId()
        {
            string sCADID = "";
            if (null != _mapping)
                _mapping.GetCadId(ref sCADID);

            return sCADID;
        }

        /// <summary>
        /// The three scalar outputs are reset first. mappingParameterList is appended to, not
        /// cleared. sIdFilter is compared with the parameter name, not the parameter id.
        /// </summary>
        public void GetToolDetails(string sToolList, string sToolListPos, ref List<Tuple<string, string, string>> mappingParameterList, ref short iToolClassType, ref string sDestClassID, ref string sDestClassGroupId, string sIdFilter = "")
        {
            iToolClassType = 0;
            sDestClassGroupId = "";
            sDestClassID = "";

            if (null != _mapping)
            {
                Dictionary<string, MappingVal> map = new Dictionary<string, MappingVal>();

                _mapping.GetDestParameterMap(ref map, true);

                if (null != _CAMToolParaUtility)
                {
                    // When the utility exists, values for the given list and position can replace
                    // entries in the map before it is read.
                    _CAMToolParaUtility.OverwriteListMapping(sToolList, sToolListPos, ref map);
                }

                ClrTlsExtWrapper.MappingVal sParameterSetup;
                foreach (KeyValuePair<string, ClrTlsExtWrapper.MappingVal> kv in map)
                {
                    string sParameterKey = kv.Key;
                    string sParameterValue = "";

                    sParameterSetup = kv.Value;

                    string sParameterName = sParameterSetup.sParameterName;
                    string sParameterIXVANORId = sParameterSetup.sParameterId;

                    // An empty filter keeps every parameter; otherwise only the parameter with
                    // that exact name passes.
                    if ("" != sIdFilter)
                    {
                        if (sIdFilter != sParameterName)
                        {
                            continue;
                        }
                    }

                    Dictionary<int, MappingValPart> dict = sParameterSetup.Val;
                    foreach (KeyValuePair<int, ClrTlsExtWrapper.MappingValPart> kv2 in dict)
                    {
                        // As in GetAllMatchingTools, the part enumerated last provides the value.
                        sParameterValue = kv2.Value.sVal;
                    }

                    // Cutting data (SANDF) and hidden parameters are left out; they are read
                    // through GetToolParameter or the techno table instead.
                    if (((int)eMappingCategory.SANDF != sParameterSetup.Category) && (1 != sParameterSetup.HiddenFlag))
                    {
                        Tuple<string, string, string> sin_tstp = new Tuple<string, string, string>(sParameterIXVANORId, sParameterName, sParameterValue);

                        mappingParameterList.Add(sin_tstp);
                    }
                }

                // The class type and ids come from the mapping whatever the filter is, even when
                // no parameter matched.
                iToolClassType = _mapping.GetToolClassType();
                _mapping.GetDestClassId(ref sDestClassID);
                _mapping.GetDestClassGroupId(ref sDestClassGroupId);
            }
        }

        /// <summary>
        /// Before a successful connect, the table is left unchanged.
        /// </summary>
        public void GetToolTechnoTable(ref DataTable table)
        {
            if (null != _CAMToolParaUtility)
            {
                _CAMToolParaUtility.GetToolTechnoTable(ref table);
            }
        }
    }
}
