/*
 * Implements every dialog-facing interface in one class, backed by two pieces of state set from
 * outside: the document from SetCAMObject and the configuration from SetConfiguration. Both must
 * be set before the dialogs query this object. Until the configuration is set, every
 * settings-based getter adds nothing. List results are appended to the caller's list, so earlier
 * entries in it stay. Beyond the interfaces it also hands over part materials and the operation's
 * tool, and applies speeds and feeds to the operation.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Text;
using CAMSystem;
using TDM2CAMDialogInterface;

namespace TDM2CAMUtil
{
    /// <summary>
    /// The CAM side of both dialogs. Class lists and columns come from the appSettings of the
    /// configuration handed over in SetConfiguration, as semicolon-separated values; all that
    /// concerns the open document goes to the CAM object. Without a CAM object those calls give
    /// nothing and create nothing.
    /// </summary>
    public class CAMUtility : ITDM2CAMAccess, ITDM2CAMRotationalToolHandler, ITDM2CAMTurnToolHandler,
        ITDM2CAMToolListHandler, ITDM2CAMToolListImportHandler, ITDM2CAMFeedsAndSpeedsHandler
    {
        private CAMDocument _CAMDocument;
        private Configuration _config;

        public void SetCAMObject(ref object iCAMObject)
        {
            // The cast throws InvalidCastException for an object that isn't a CAMDocument; null
            // clears the document.
            _CAMDocument = (CAMDocument)iCAMObject;
        }

        public object GetCAMObject()
        {
            return _CAMDocument;
        }

        public void SetConfiguration(ref Configuration config)
        {
            _config = config;
        }

        /// <summary>
        /// Looks the key up in appSettings, splits its value at semicolons, trims each piece and
        /// drops empty ones; for example "A; B;;C " gives [A, B, C]. A missing configuration or key
        /// gives an empty list.
        /// </summary>
        private List<string> GetSettingList(string key)
        {
            KeyValueConfigurationElement element = (_config == null) ? null : _config.AppSettings.Settings[key];
            if (element == null)
                return new List<string>();
            return element.Value.Split(';').Select(s => s.Trim()).Where(s => s != "").ToList();
        }

        public void GetModuleName(ref string sDestExtSysId, ref string sSrcExtSysFriendId)
        {
            // The first value goes to sDestExtSysId and the second to sSrcExtSysFriendId, and a
            // missing one becomes an empty string, so a value of "X" gives ("X", "").
            List<string> lModule = GetSettingList("ModuleName");
            sDestExtSysId = lModule.ElementAtOrDefault(0) ?? "";
            sSrcExtSysFriendId = lModule.ElementAtOrDefault(1) ?? "";
        }

        public Image GetClassIcon(string sCAMClass)
        {
            return (_CAMDocument == null) ? null : _CAMDocument.GetClassIcon(sCAMClass);
        }

        public void GetFriendClasses(string sCAMClass, ref List<string> lFriendClasses)
        {
            // Friend classes are read per class from a key built as "FriendClasses." plus the
            // class name, for example "FriendClasses.Drill".
            lFriendClasses.AddRange(GetSettingList("FriendClasses." + sCAMClass));
        }

        public void GetTempDirectory(ref string sTempDir)
        {
            if (_CAMDocument != null)
                sTempDir = _CAMDocument.TempDirectory;
        }

        public bool CreateCAMTool(string sToolID, string sCADID, string sXMLFile, string sSolidDir)
        {
            // Gives false without a document; otherwise gives the document's own result.
            return (_CAMDocument != null) && _CAMDocument.CreateTool(sToolID, sXMLFile);
        }

        public void GetListOfMillDrillClasses(ref List<string> lClasses)
        {
            lClasses.AddRange(GetSettingList("MillDrillClasses"));
        }

        public void GetMillDrillToolColumns(ref List<string> lColumns)
        {
            lColumns.AddRange(GetSettingList("MillDrillToolColumns"));
        }

        public void GetListOfTurnClasses(ref List<string> lClasses)
        {
            lClasses.AddRange(GetSettingList("TurnClasses"));
        }

        public void GetTurnToolColumns(ref List<string> lColumns)
        {
            lColumns.AddRange(GetSettingList("TurnToolColumns"));
        }

        public void GetToolListColumns(ref List<string> lColumns)
        {
            lColumns.AddRange(GetSettingList("ToolListColumns"));
        }

        public void GetToolListImportColumns(ref List<string> lColumns)
        {
            lColumns.AddRange(GetSettingList("ToolListImportColumns"));
        }

        public void GetNCProgramName(ref StringBuilder sNCProgramName)
        {
            if (_CAMDocument != null)
                sNCProgramName.Append(_CAMDocument.NCProgramName);
        }

        /// <summary>
        /// Appends the document's three lists unchanged; they stay aligned index by index only if
        /// the caller's lists start equally long.
        /// </summary>
        public void GetToolsUsedInProgram(ref List<string> lToolIDs, ref List<int> lToolNbs, ref List<double> lCutTimes)
        {
            if (_CAMDocument != null)
            {
                lToolIDs.AddRange(_CAMDocument.ProgramToolIds);
                lToolNbs.AddRange(_CAMDocument.ProgramToolNbs);
                lCutTimes.AddRange(_CAMDocument.ProgramToolCutTimes);
            }
        }

        public bool showFeedsAndSpeedsDialogInToolCreationDialog()
        {
            // True only when one of the values is exactly "true", case-sensitive; "True" or a
            // missing key gives false.
            return GetSettingList("showFeedsAndSpeedsDialogInToolCreationDialog").Contains("true");
        }

        public void GetPartMaterial(ref string sPartMaterial1, ref string sPartMaterial2, ref string sPartMaterial3)
        {
            if (_CAMDocument != null)
            {
                // At most three materials are handed over: extra ones are dropped, and missing
                // ones become empty strings.
                sPartMaterial1 = _CAMDocument.PartMaterials.ElementAtOrDefault(0) ?? "";
                sPartMaterial2 = _CAMDocument.PartMaterials.ElementAtOrDefault(1) ?? "";
                sPartMaterial3 = _CAMDocument.PartMaterials.ElementAtOrDefault(2) ?? "";
            }
        }

        public void GetToolFromOperation(ref string sToolID)
        {
            if (_CAMDocument != null)
                sToolID = _CAMDocument.OperationToolId;
        }

        public void GetFeedAndSpeedColumns(string sCAMClass, string sCAMClassGroup, ref List<string> lColumns)
        {
            lColumns.AddRange(GetSettingList("FeedAndSpeedColumns"));
        }

        public void ApplyFeedsAndSpeedsToCAMOperation(List<KeyValuePair<string, string>> lFeedsAndSpeeds)
        {
            // The document replaces its earlier operation values with these, so applying twice
            // keeps only the second set.
            if (_CAMDocument != null)
                _CAMDocument.ApplySpeedsAndFeeds(lFeedsAndSpeeds);
        }
    }
}
