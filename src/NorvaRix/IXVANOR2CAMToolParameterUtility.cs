/*
 * Exports one tool's mapped parameters to an XML import file for a CAM system, with its
 * speed-and-feed data written as a list of data sets. SaveToolAsXML reads the class, group and
 * item ids from the main mapping and builds its parameter map. It lets OverwriteListMapping
 * replace default values from the optional tool-list mapping, then writes the single parameters as
 * elements. It then calls GetToolTechnoTable, which turns the speed-and-feed values into a
 * DataTable whose rows become FeedSpeedDataSet elements. Both mappings are set at construction,
 * and a null list mapping turns list overrides off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Windows.Forms;
using System.Xml;

using ClrTlsExtWrapper;
using System.Data;
using System.Data.SqlClient;
using NorvaRixInterface;

namespace NorvaRix
{
    public class IXVANOR2CAMToolParameterUtility
    {
        /// <summary>
        /// Main mapping that supplies every exported value; while it is null, SaveToolAsXML and
        /// GetToolTechnoTable do nothing.
        /// </summary>
        private clrMapping _mapping = null;
        /// <summary>
        /// Optional tool-list mapping, used only by OverwriteListMapping, which re-initialises it
        /// with each non-empty tool list.
        /// </summary>
        private clrMapping _mappingMLCAM = null;

        /// <summary>
        /// Single-mapping form, so OverwriteListMapping never changes values.
        /// </summary>
        public IXVANOR2CAMToolParameterUtility(ref clrMapping mapping)
        {
            _mapping = mapping;
            _mappingMLCAM = null;
        }
        public IXVANOR2CAMToolParameterUtility(ref clrMapping mapping, ref clrMapping mappingMLCAM)
        {
            _mapping = mapping;
            _mappingMLCAM = mappingMLCAM;
        }

        /// <summary>
        /// Writes the whole import file in one pass, creating or overwriting XMLFileName. Nothing
        /// is written if the main mapping is null. A selectedTechnoIndexKey of -1 matches no
        /// speed-and-feed set unless a part has key -1.
        /// </summary>
        public void SaveToolAsXML(string XMLFileName,int selectedTechnoIndexKey=-1,string sToolList="",string sToolListPos="")
        {
            if (_mapping != null)
            {
                string sDestToolName = "";
                // The class id is used in the header comment, as the suffix of the serializer type
                // attribute and as the name of the tool element.
                _mapping.GetDestClassId(ref sDestToolName);
                string sDestToolDataGroupName = "";
                _mapping.GetDestClassGroupId(ref sDestToolDataGroupName);
                
                string sDestItemID = "";
                _mapping.GetItemId(ref sDestItemID);

                // The writer creates or overwrites XMLFileName and writes UTF-8 with indentation.
                XmlTextWriter xmlWriter = new XmlTextWriter(XMLFileName, System.Text.Encoding.UTF8);
                xmlWriter.Formatting = Formatting.Indented;

                xmlWriter.WriteStartDocument(false);
                xmlWriter.WriteComment("XML Export for Tool: " + sDestItemID);
                xmlWriter.WriteComment("CAM ClassID   : " + sDestToolName);
                xmlWriter.WriteComment("CAM GroupID   : " + sDestToolDataGroupName);

                xmlWriter.WriteStartElement("ToolImport");
                // Namespace declarations are written as plain attributes on the root element.
                xmlWriter.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                xmlWriter.WriteAttributeString("xmlns:xsd", "http://www.w3.org/2001/XMLSchema");

                xmlWriter.WriteStartElement("tools");

                xmlWriter.WriteStartElement("ToolSerializer");
                xmlWriter.WriteAttributeString("type", "CAM.ToolImport." + sDestToolName);

                xmlWriter.WriteStartElement(sDestToolName);

                //generate in which unit system
                int propertyUnit = _mapping.GetMetricOrInch();
                string unitTag = "English";
                // Any unit code other than 1 yields English, so 0 and 2 both export as English.
                if (1 == propertyUnit)
                {
                    unitTag = "Metric";
                }
                xmlWriter.WriteElementString("units", null, unitTag);

                Dictionary<string, MappingVal> destParameterMap = new Dictionary<string, MappingVal>();
                _mapping.GetDestParameterMap(ref destParameterMap, true);

                // The overrides have to be applied before the loop below so that list values reach
                // the written elements.
                OverwriteListMapping(sToolList, sToolListPos, ref destParameterMap);

                //create parameter as xml lines in order of the map
                foreach (KeyValuePair<string, MappingVal> destParameter in destParameterMap)
                {
                    //e.g. spindle_speed
                    string destParameterName = destParameter.Key;
                    string sValue = "";
                    //e.g. N up to 17 in case of SandF and TAP_TYPE where Key==0 in case of cutter definition
                    MappingVal destParameterMappedVal = destParameter.Value;
                    Dictionary<int, MappingValPart> destParameterMappedValMap = destParameterMappedVal.Val;
                    // Each matching part overwrites sValue, so the last match wins. For a
                    // non-SANDF parameter that is its last part. For SANDF only the part whose key
                    // equals selectedTechnoIndexKey counts, so with parts 0 to 3 and key 2, part
                    // 2's value is written.
                    foreach (KeyValuePair<int, MappingValPart> valPart in destParameterMappedValMap)
                    {
                        if ((int)eMappingCategory.SANDF == destParameterMappedVal.Category)
                        {
                            if (selectedTechnoIndexKey == valPart.Key)
                            {
                                sValue = valPart.Value.sVal;
                            }
                        }
                        else
                        {
                            sValue = valPart.Value.sVal;
                        }
                    }
                    // Empty values are left out rather than written as empty elements; this
                    // includes every SANDF parameter when no part matches the selected key.
                    if (sValue != "")
                    {
                        xmlWriter.WriteElementString(destParameterName, null, sValue);
                    }
                }

                DataTable toolTechnoSet = new DataTable();
                // A table without columns makes GetToolTechnoTable add Key, TechIndex, TechStep
                // and one column per SANDF parameter.
                GetToolTechnoTable(ref toolTechnoSet);

                xmlWriter.WriteStartElement("SpeedsAndFeeds");
                int rowCount = toolTechnoSet.Rows.Count;
                int colCount = toolTechnoSet.Columns.Count;

                for (int i = 0; i < rowCount; i++)
                {
                    xmlWriter.WriteStartElement("FeedSpeedDataSet");
                    for (int j = 0; j < colCount; j++)
                    {
                        string columnName = toolTechnoSet.Columns[j].ColumnName;
                        string cellVal = toolTechnoSet.Rows[i][j].ToString();

                        // Key is the first column of a freshly built table, so its attributes are
                        // written before any child element of the data set.
                        if (columnName == "Key")
                        {
                            xmlWriter.WriteAttributeString(columnName, cellVal);
                            // The match is by text, so cell "3" is marked selected only when
                            // selectedTechnoIndexKey is 3.
                            if (cellVal == selectedTechnoIndexKey.ToString())
                            {
                                xmlWriter.WriteAttributeString("selected", "true");
                            }
                        }
                        else
                        {
                            // Cells never filled hold DBNull, whose text is empty, so they come
                            // out as empty elements.
                            xmlWriter.WriteElementString(columnName, null, cellVal);
                        }
                    }
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();

                // These four calls close, in order, the tool element, ToolSerializer, tools and
                // ToolImport.
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();

                xmlWriter.Flush();
                xmlWriter.Close();

            }
        }

        /// <summary>
        /// Replaces default values in mappingValList with list values whose first key value equals
        /// sToolListPos. It does nothing unless a list mapping exists and sToolList is non-empty.
        /// Parameters missing from mappingValList are added whole, with all of their parts.
        /// </summary>
        public void OverwriteListMapping(string sToolList, string sToolListPos,ref Dictionary<string, MappingVal> mappingValList)
        {

            Dictionary<string, MappingVal> destParameterMap = new Dictionary<string, MappingVal>();
            if ((null != _mappingMLCAM) && ("" != sToolList))
            {
                // The list mapping is mapped again for this tool list before its parameter map is
                // read.
                _mappingMLCAM.InitAndMap(sToolList);
                _mappingMLCAM.GetDestParameterMap(ref destParameterMap, false);

                foreach (KeyValuePair<string, MappingVal> destParameter in destParameterMap)
                {
                    if (mappingValList.ContainsKey(destParameter.Key))
                    {
                        MappingVal destParameterMappedVal = destParameter.Value;
                        Dictionary<int, MappingValPart> destParameterMappedValMap = destParameterMappedVal.Val;
                        foreach (KeyValuePair<int, MappingValPart> valPart in destParameterMappedValMap)
                        {
                            // The first key value holds the list position and is compared as text,
                            // so sToolListPos "5" matches only parts keyed "5". If several parts
                            // match, the last one wins.
                            string sKey = valPart.Value.lsKeyVal[0];
                            if (sToolListPos == sKey)
                            {
                                //found value in list, overwrite default
                                mappingValList[destParameter.Key].Val[0].sVal = valPart.Value.sVal;
                            }
                        }
                    }
                    else
                    {
                        //does not exist so far, just add (should not happen)
                        mappingValList.Add(destParameter.Key, destParameterMap[destParameter.Key]);
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Turns SANDF parameters into rows: one row per part key and one column per parameter
        /// name. A table without columns is built in full. A table that already has columns only
        /// gains Key, and only its existing parameter columns are filled, so a caller can ask for a
        /// subset.
        /// </summary>
        public void GetToolTechnoTable(ref DataTable table)
        {
            if (_mapping != null)
            {
                bool bInitTable = false;

                if (table.Columns.Count == 0)
                {
                    bInitTable = true;
                    table.Columns.Add("Key", typeof(int));
                    table.Columns.Add("TechIndex");
                    table.Columns.Add("TechStep");
                }
                else if (false == table.Columns.Contains("Key"))
                {
                    table.Columns.Add("Key", typeof(int));
                    // Moving Key to the first column gives a caller-supplied table the same layout
                    // as a freshly built one.
                    table.Columns["Key"].SetOrdinal(0);
                }

                Dictionary<string, MappingVal> destParameterMap = new Dictionary<string, MappingVal>();

                _mapping.GetDestParameterMap(ref destParameterMap, true);

                foreach (KeyValuePair<string, MappingVal> destParameter in destParameterMap)
                {
                    //e.g. spindle_speed
                    string destParameterName = destParameter.Key;
                    string sValue = "";
                    //e.g. N up to 17 in case of SandF and TAP_TYPE where Key==0 in case of cutter definition
                    MappingVal destParameterMappedVal = destParameter.Value;

                    if ((int)eMappingCategory.SANDF == destParameterMappedVal.Category)
                    {
                        int destParameterrowTableRowCount = 0;

                        if (!table.Columns.Contains(destParameterName))
                        {
                            //add only missing of parameters if it is a initializing call on a clear new table
                            if (false == bInitTable)
                            { 
                                continue;
                            }
                            table.Columns.Add(destParameterName);
                        }

                        Dictionary<int, MappingValPart> destParameterMappedValMap = destParameterMappedVal.Val;
                        foreach (KeyValuePair<int, MappingValPart> valPart in destParameterMappedValMap)
                        {
                            sValue = valPart.Value.sVal;
                            // The part key is the row index, so part key 3 writes row 3.
                            destParameterrowTableRowCount = valPart.Key;

                            string sTechIndex = valPart.Value.lsKeyVal[0];
                            string sTechStep = valPart.Value.lsKeyVal[1];

                            // At most one row is added per part, so part keys must run upward from
                            // 0 with no gaps. For example, key 5 on a table with three rows adds a
                            // single row, and Rows[5] then throws.
                            if (table.Rows.Count < destParameterrowTableRowCount + 1)
                            {
                                table.Rows.Add();
                            }
                            // An empty index or step leaves the value that an earlier parameter
                            // wrote to the same row in place.
                            if ((table.Columns.Contains("TechIndex")) && (sTechIndex != ""))
                            {
                                table.Rows[destParameterrowTableRowCount]["TechIndex"] = sTechIndex;
                            }
                            if ((table.Columns.Contains("TechStep")) && (sTechStep != ""))
                            {
                                table.Rows[destParameterrowTableRowCount]["TechStep"] = sTechStep;
                            }

                            // Each parameter sets the same Key value again, so the last SANDF
                            // parameter does not change it.
                            table.Rows[destParameterrowTableRowCount]["Key"] = destParameterrowTableRowCount;
                            table.Rows[destParameterrowTableRowCount][destParameterName] = sValue;
                            destParameterrowTableRowCount++;
                        }
                    }
                }


            }
        }
    }
}
