/*
 * Declares the contracts between the dialogs and the CAM system. One covers the CAM object,
 * configuration, icons and tool creation. Narrower ones cover mill/drill and turn classes, tool
 * list export and import columns, and whether speeds and feeds are offered at tool creation. Most
 * results go back by filling lists, strings or a StringBuilder passed by reference, not as return
 * values.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Text;

namespace TDM2CAMDialogInterface
{
    /// <summary>
    /// The CAM side that both dialogs need: the CAM object, the configuration and tool creation.
    /// </summary>
    public interface ITDM2CAMAccess
    {
        void SetCAMObject(ref object iCAMObject);
        object GetCAMObject();
        void SetConfiguration(ref Configuration config);
        void GetModuleName(ref string sDestExtSysId, ref string sSrcExtSysFriendId);
        Image GetClassIcon(string sCAMClass);
        void GetFriendClasses(string sCAMClass, ref List<string> lFriendClasses);
        void GetTempDirectory(ref string sTempDir);
        bool CreateCAMTool(string sToolID, string sCADID, string sXMLFile, string sSolidDir);
    }

    public interface ITDM2CAMRotationalToolHandler
    {
        void GetListOfMillDrillClasses(ref List<string> lClasses);
        void GetMillDrillToolColumns(ref List<string> lColumns);
    }

    public interface ITDM2CAMTurnToolHandler
    {
        void GetListOfTurnClasses(ref List<string> lClasses);
        void GetTurnToolColumns(ref List<string> lColumns);
    }

    public interface ITDM2CAMToolListHandler
    {
        void GetToolListColumns(ref List<string> lColumns);
        void GetNCProgramName(ref StringBuilder sNCProgramName);
        /// <summary>
        /// The three lists are parallel: the same index in each describes one tool of the NC
        /// program.
        /// </summary>
        void GetToolsUsedInProgram(ref List<string> lToolIDs, ref List<int> lToolNbs, ref List<double> lCutTimes);
    }

    public interface ITDM2CAMToolListImportHandler
    {
        void GetToolListImportColumns(ref List<string> lColumns);
    }

    public interface ITDM2CAMFeedsAndSpeedsHandler
    {
        bool showFeedsAndSpeedsDialogInToolCreationDialog();
    }
}
