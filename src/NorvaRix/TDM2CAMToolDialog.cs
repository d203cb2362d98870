/*
 * Lets a user browse the tools of a tool database and hand them to a CAM side, or save the tools
 * of the current program as a tool list. The constructor connects the EvmeVanity helper to the
 * database and casts one access object to several optional handler interfaces; each failed cast
 * removes its tab. Picking a CAM class button or a tool list fills a grid, whose columns come from
 * a handler's column list, by matching row dictionary keys to column names. Selecting a row loads
 * that tool into the helper, and later calls such as GetToolDetails and SaveToolAsXML read that
 * loaded tool, so a load must come first. Import writes the tool as XML to a temp directory and
 * passes its path to a CAMTool creator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Configuration;
using System.IO;
using TDM2CAMDialogInterface;
using System.Linq;

namespace NorvaRix
{
    /// <summary>
    /// Every tab and event handler shares one tool grid, ToolListGridView, and one details panel.
    /// Each tab switch clears both and rebuilds the grid columns for that tab.
    /// </summary>
    public class TDM2CAMToolDialog : Form
    {
        /// <summary>
        /// Helper that holds the database connection and the currently loaded tool or tool list.
        /// LoadTool and LoadToolList change its state; GetToolDetails, GetLoadedCAMClass, GetCADId
        /// and SaveToolAsXML then work on whatever was loaded last.
        /// </summary>
        EvmeVan.EvmeVanity _TDM2CAMUtil;
        /// <summary>
        /// Access object created in the constructor. The five handler fields below are this same
        /// object, cast to other interfaces, or null when a cast failed.
        /// </summary>
        ITDM2CAMAccess _ICAMAccess;
        /// <summary>
        /// Null when the access object does not implement the turn interface; the Turn tab is then
        /// removed and no turn classes are listed.
        /// </summary>
        ITDM2CAMTurnToolHandler _ITurnToolHandler;
        /// <summary>
        /// May stay null. When set, its showFeedsAndSpeedsDialogInToolCreationDialog result decides
        /// whether the grid allows multi-select and whether import asks for a tech guide.
        /// </summary>
        ITDM2CAMFeedsAndSpeedsHandler _IFeedsAndSpeedsHandler;
        /// <summary>
        /// Null when the cast failed; the Mill/Drill tab is then removed and every rot button is
        /// hidden, because the class list stays empty.
        /// </summary>
        ITDM2CAMRotationalToolHandler _IRotationalToolHandler;
        /// <summary>
        /// Null when the cast failed; the export tab is removed, and ToolListTab_Update then gets
        /// no columns, no NC program name and no used tools.
        /// </summary>
        ITDM2CAMToolListHandler _IToolListHandler;
        /// <summary>
        /// Null when the cast failed; the import tab is removed and ImportToolListTab_Update adds
        /// no parameter columns.
        /// </summary>
        ITDM2CAMToolListImportHandler _IToolListImportHandler;
        /// <summary>
        /// CAM class string of the last clicked class button. It is passed to GetAllMatchingTools
        /// and GetFriendClasses, and it starts empty until a button is clicked.
        /// </summary>
        string _selectedDestGroupID = "";
        /// <summary>
        /// Directory read from the helper after connecting. It is passed on as the solid directory
        /// at tool creation and is the first place Show2DGraphic looks for a PNG.
        /// </summary>
        string _SolidDir = "";
        /// <summary>
        /// Third and last folder Show2DGraphic searches for a tool image.
        /// </summary>
        string _ImageDir = "";
        /// <summary>
        /// From the ImageUserDirectory app setting; searched second for images. It is empty when
        /// the setting is missing.
        /// </summary>
        string _ImageUserDir = "";
        /// <summary>
        /// ID of the tool list loaded last on the import tab. Tab changes reset it to empty, and it
        /// is passed to GetToolDetails and SaveToolAsXML so that list context goes with the tool.
        /// </summary>
        string _sToollistId = "";
        /// <summary>
        /// LISTLISTPOS cell of the row last entered or imported. It is only filled when the grid
        /// has that column, and is otherwise empty or left from a previous row.
        /// </summary>
        string _sToollistPos = "";
        /// <summary>
        /// Column names of the current tab. The tab updates refill it, and it is passed by ref to
        /// GetAllMatchingTools and GetAllToolListTools.
        /// </summary>
        List<string> _lParameter = new List<string>();
        /// <summary>
        /// Maps each visible class button to its CAM class string. Keys are buttons, so two buttons
        /// may share one class. Hidden buttons are never added.
        /// </summary>
        Dictionary<Button, string> _CAMClass_Button = new Dictionary<Button, string>();
        /// <summary>
        /// Highlighted class button, or null. SetButtonActive restores its style before
        /// highlighting another.
        /// </summary>
        Button _selectedButton;
        /// <summary>
        /// Every tool list from the database, each a list of (field name, value) pairs such as
        /// LISTID, MACHINENAME, NCPROGRAM and PARTNAME. The pairs have no fixed order, so readers
        /// search by field name.
        /// </summary>
        List<List<System.Tuple<string, string>>> _ToolListListTuple_StringString = new List<List<Tuple<string, string>>>();
        /// <summary>
        /// Configuration of this assembly. It is handed to the access object and read through
        /// GetAppSetting.
        /// </summary>
        System.Configuration.Configuration _config;

        /// <summary>
        /// Optional override of tool creation, called with tool ID, CAD ID, XML path and solid
        /// directory in that order. When null, the access object's CreateCAMTool is used. The bool
        /// result is ignored.
        /// </summary>
        public Func<string, string, string, string, bool> CreateCAMTool { get; set; }
        /// <summary>
        /// Optional override for the XML output directory. When null, the access object supplies
        /// it.
        /// </summary>
        public Func<string> GetTempDirectory { get; set; }
        /// <summary>
        /// Optional override for the NC program name shown on the export tab; when null, the tool
        /// list handler supplies it.
        /// </summary>
        public Func<string> GetNCProgramName { get; set; }
        /// <summary>
        /// Passed on to the techno dialog only when set; the same holds for the next two.
        /// </summary>
        public Func<string> GetPartMaterial1 { get; set; }
        public Func<string> GetPartMaterial2 { get; set; }
        public Func<string> GetPartMaterial3 { get; set; }

        /// <summary>
        /// Parameterless form for the designer or for late binding. The CAM object can then be
        /// given through SetCAMObject.
        /// </summary>
        public TDM2CAMToolDialog() : this(null)
        {
        }

        /// <summary>
        /// iCAMObject may be null. It can then be set later through SetCAMObject.
        /// </summary>
        public TDM2CAMToolDialog(object iCAMObject)
        {
            // Any exception inside this try, from the DB check, the access object or the config,
            // is shown in a message box and then rethrown, so a dialog without a database
            // connection is never returned.
            try
            {

                // Must come first: the cast handlers below remove tab pages, and
                // Initialize_ClassDictionary reads the buttons, and these controls exist only
                // after this call.
                InitializeComponent();

                // Only the helper object is created here; the database connection is opened later,
                // in ConntectToDB.
                _TDM2CAMUtil = new EvmeVan.EvmeVanity();

                //---------------------------------------------------
                //get iCAM interfaces
                //---------------------------------------------------
                try
                {
                    // On failure construction fails, as without a database connection.
                    _ICAMAccess = new TDM2CAMUtil.CAMUtility();
                }
                catch (Exception ex)
                {
                    // Rethrown to the outer catch, which shows it and rethrows again. Nothing
                    // below can work without the access object.
                    _TDM2CAMUtil.DebugWrite("fatal Error: Interface ITDM2CAMAccess not found! Message: " + ex.Message);
                    throw;
                } 

                // Done before the casts so that the handlers share an access object that already
                // has the CAM object.
                if (iCAMObject != null)
                    _ICAMAccess.SetCAMObject(ref iCAMObject);

                // An explicit cast throws InvalidCastException when the interface is missing. The
                // catch turns that into a removed tab, and the field stays null.
                try
                {
                    // The same object is used under every interface, so no new instance is made
                    // per handler.
                    _IRotationalToolHandler = (ITDM2CAMRotationalToolHandler)_ICAMAccess;
                }
                catch (Exception ex)
                {
                    _TDM2CAMUtil.DebugWrite("Interface ITDM2CAMRotationalToolHandler not found! Message: " + ex.Message);
                    // Removing the page shifts the tab indexes, which is why later code picks tabs
                    // by page or by name.
                    tabControl1.TabPages.Remove(this.tabMillDrill);
                }

                try
                {
                    _ITurnToolHandler = (ITDM2CAMTurnToolHandler)_ICAMAccess;
                }
                catch (Exception ex)
                {
                    _TDM2CAMUtil.DebugWrite("Interface ITDM2CAMTurnToolHandler not found! Message: " + ex.Message);
                    tabControl1.TabPages.Remove(this.tabTurn);
                }

                try
                {
                    _IToolListHandler = (ITDM2CAMToolListHandler)_ICAMAccess;
                }
                catch (Exception ex)
                {
                    _TDM2CAMUtil.DebugWrite("Interface ITDM2CAMToolListHandler not found! Message: " + ex.Message);
                    tabControl1.TabPages.Remove(this.tabToolList);
                }

                try
                {
                    _IToolListImportHandler = (ITDM2CAMToolListImportHandler)_ICAMAccess;
                }
                catch (Exception ex)
                {
                    _TDM2CAMUtil.DebugWrite("Interface ITDM2CAMToolListImportHandler not found! Message: " + ex.Message);
                    tabControl1.TabPages.Remove(this.tabImportToolList);
                }


                try
                {
                    // The catch below removes no tab; feeds and speeds only change grid selection
                    // and the import flow.
                    _IFeedsAndSpeedsHandler = (ITDM2CAMFeedsAndSpeedsHandler)_ICAMAccess;
                }
                catch (Exception ex)
                {
                    _TDM2CAMUtil.DebugWrite("Interface ITDM2CAMFeedsAndSpeedsHandler not found! Message: " + ex.Message);
                }


                try
                {
                    // Opens the .config file next to this assembly rather than the host process's
                    // config. A failure only shows a message, and construction continues.
                    _config = ConfigurationManager.OpenExeConfiguration(GetType().Assembly.Location);
                    _ICAMAccess.SetConfiguration(ref _config);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                // Mill/Drill is the first tab, so its multi-select rule is set here as TabChanged
                // would set it. Multi-select is allowed only when the feeds-and-speeds dialog is
                // not part of tool creation.
                if (_IFeedsAndSpeedsHandler != null)
                {
                    if (!_IFeedsAndSpeedsHandler.showFeedsAndSpeedsDialogInToolCreationDialog())
                    {
                        ToolListGridView.MultiSelect = true;
                    }
                }
                //---------------------------------------------------

                Initialize_ClassDictionary();

                // Export button starts hidden because the first tab is a tool tab; TabChanged
                // later toggles it against createTool, which sits at the same place.
                CreateToolList.Visible = false;

                // Builds the grid columns for the first tab, since TabChanged does not fire for
                // the initial selection.
                MillToolsTab_Update();

                Cursor.Current = Cursors.WaitCursor;

                _ImageUserDir = GetAppSetting(_config, "ImageUserDirectory");
                                                                                
                // With no setting, the ini file is taken from the application base directory;
                // GetAppSetting returns string.Empty, never null, for missing or empty values.
                string iniFilePathName = GetAppSetting(_config, "iniFilePathName");
                if (iniFilePathName == string.Empty)
                {
                    iniFilePathName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TDM2CAM.ini");
                }

                string sPrincipalUG = "";
                string sLibrarian = "";

                // Both values are filled by the access object and only used to initialize the
                // mapping below.
                _ICAMAccess.GetModuleName(ref sPrincipalUG, ref sLibrarian);

                _TDM2CAMUtil.DebugWrite("connecting to DB using " + iniFilePathName);
                // A failed connection throws below, while a failed mapping is only logged and
                // construction still goes on.
                if (_TDM2CAMUtil.ConntectToDB(iniFilePathName))
                {
                    _TDM2CAMUtil.DebugWrite("--- connection ok");

                    _TDM2CAMUtil.DebugWrite("initializing Mapping with " + sPrincipalUG + " / " + sLibrarian);
                    if (_TDM2CAMUtil.InitializeMapping(sPrincipalUG, sLibrarian))
                    {
                        _TDM2CAMUtil.DebugWrite("--- initializing Mapping ok");
                    }
                    else
                    {
                        _TDM2CAMUtil.DebugWrite("--- initializing Mapping failed");
                    }

                    _TDM2CAMUtil.GetSolidDir(ref _SolidDir);

                    _TDM2CAMUtil.GetImageDir(ref _ImageDir);

                    string sSystemData = "";
                    _TDM2CAMUtil.GetSystemData(ref sSystemData);
                    // Adds the system data string to the window caption, after two spaces.
                    Text = Text + "  " + sSystemData;
                    _TDM2CAMUtil.DebugWrite("--- Solid Directory: " + _SolidDir);
                }
                else
                {
                    // The outer catch resets the cursor again before showing this message.
                    Cursor.Current = Cursors.Default;
                    throw new System.Exception("Connection to TDM failed, please check " + iniFilePathName);
                }

            }
            catch (System.Exception ex)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(ex.Message, "initialize DB failed");
                throw ex;
            }
                
            // Reached only on success; every failure path leaves through the rethrow.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Pairs buttons with class names by position and hides spare buttons. For example, with 3
        /// mill classes btnRot1 to btnRot3 get the classes, tooltips and icons, and btnRot4 to
        /// btnRot20 are hidden. Classes past the 20th mill or 16th turn button are not shown. Runs
        /// once, from the constructor; a second run would throw on duplicate dictionary keys.
        /// </summary>
        private void Initialize_ClassDictionary()
        {
            //MILL CLASSES
            List<Button> lBtn = new List<Button>();
            lBtn.Add(btnRot1);
            lBtn.Add(btnRot2);
            lBtn.Add(btnRot3);
            lBtn.Add(btnRot4);
            lBtn.Add(btnRot5);
            lBtn.Add(btnRot6);
            lBtn.Add(btnRot7);
            lBtn.Add(btnRot8);
            lBtn.Add(btnRot9);
            lBtn.Add(btnRot10);
            lBtn.Add(btnRot11);
            lBtn.Add(btnRot12);
            lBtn.Add(btnRot13);
            lBtn.Add(btnRot14);
            lBtn.Add(btnRot15);
            lBtn.Add(btnRot16);
            lBtn.Add(btnRot17);
            lBtn.Add(btnRot18);
            lBtn.Add(btnRot19);
            lBtn.Add(btnRot20);

            List<string> lClasses = new List<string>();
            // With no handler the list stays empty, so every mill button is hidden.
            if (_IRotationalToolHandler != null)
                _IRotationalToolHandler.GetListOfMillDrillClasses(ref lClasses);

            int iCntr = 0;
            string sCT = "";

            for (iCntr = 0; iCntr < lBtn.Count; iCntr++)
            {
                sCT = "";
                if (iCntr < lClasses.Count)
                    sCT = lClasses[iCntr];

                // An empty class name also hides its button, just like a missing one.
                if ("" != sCT)
                {
                    _CAMClass_Button.Add(lBtn[iCntr], sCT);
                    ToolTip tt = new ToolTip();
                    tt.SetToolTip(lBtn[iCntr], sCT);
                    // The icon from the access object replaces the designer image for each used
                    // button.
                    lBtn[iCntr].Image = _ICAMAccess.GetClassIcon(sCT);
                }
                else
                {
                    lBtn[iCntr].Visible = false;
                }
            }

            //TURN CLASSES
            lBtn = new List<Button>();
            lBtn.Add(btnTurn1);
            lBtn.Add(btnTurn2);
            lBtn.Add(btnTurn3);
            lBtn.Add(btnTurn4);
            lBtn.Add(btnTurn5);
            lBtn.Add(btnTurn6);
            lBtn.Add(btnTurn7);
            lBtn.Add(btnTurn8);
            lBtn.Add(btnTurn9);
            lBtn.Add(btnTurn10);
            lBtn.Add(btnTurn11);
            lBtn.Add(btnTurn12);
            lBtn.Add(btnTurn13);
            lBtn.Add(btnTurn14);
            lBtn.Add(btnTurn15);
            lBtn.Add(btnTurn16);

            lClasses = new List<string>();
            if (_ITurnToolHandler != null)
                _ITurnToolHandler.GetListOfTurnClasses(ref lClasses);

            iCntr = 0;
            sCT = "";

            for (iCntr = 0; iCntr < lBtn.Count; iCntr++)
            {
                sCT = "";
                if (iCntr < lClasses.Count)
                    sCT = lClasses[iCntr];

                if ("" != sCT)
                {
                    _CAMClass_Button.Add(lBtn[iCntr], sCT);
                    ToolTip tt = new ToolTip();
                    tt.SetToolTip(lBtn[iCntr], sCT);
                    lBtn[iCntr].Image = _ICAMAccess.GetClassIcon(sCT);
                }
                else
                {
                    lBtn[iCntr].Visible = false;
                }
            }

        }

        /// <summary>
        /// Collects the tools of the selected class and of every friend class into one list, then
        /// refills the grid. Dictionary keys with no column of the same name are dropped. Rows end
        /// up sorted by tool ID, with nothing selected and the detail panel cleared.
        /// </summary>
        private void updateListOfMatchingTools()
        {
            try
            {
                _TDM2CAMUtil.DebugWrite("updateListOfMatchingTools");

                List<Dictionary<string, string>> lDictList = new List<Dictionary<string, string>>();
                // Appends into lDictList; each friend class call below adds more rows to the same
                // list.
                _TDM2CAMUtil.GetAllMatchingTools(_selectedDestGroupID, ref lDictList, ref _lParameter);

                List<string> lFriendClasses = new List<string>();
                _ICAMAccess.GetFriendClasses(_selectedDestGroupID, ref lFriendClasses);


                foreach (string sClass in lFriendClasses)
                {
                    _TDM2CAMUtil.GetAllMatchingTools(sClass, ref lDictList, ref _lParameter);
                }

                ToolListGridView.Rows.Clear();


                //Tool(s) found
                int iCntr = 0;
                // Row iCntr is the row just added, since the grid was cleared first and is not
                // sorted until after this loop.
                foreach (Dictionary<string, string> dict in lDictList)
                {
                    ToolListGridView.Rows.Add();
                    foreach (KeyValuePair<string, string> kvp in dict)
                    {
                        if (ToolListGridView.Columns.Contains(kvp.Key))

                            ToolListGridView.Rows[iCntr].Cells[kvp.Key].Value = kvp.Value;
                    }
                    iCntr++;
                }

                ToolListGridView.ClearSelection();
                // With no current cell the grid shows no row as chosen, so the details cleared
                // below match the screen.
                ToolListGridView.CurrentCell = null;
                ToolListGridView.Sort(ToolListGridView.Columns["_Id"], ListSortDirection.Ascending);
                ResetToolDetails();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Update List of TDM Tools for Destitnation Group " + _selectedDestGroupID + " failed!\n" + ex.Message);
            }

        }

        /// <summary>
        /// Loads the ID typed in the tool ID box into the helper and, on success, shows its
        /// details. On failure the old details stay.
        /// </summary>
        private void LoadTool()
        {
            string sToolID = ToolIdTextBox.Text;

            if (!_TDM2CAMUtil.LoadTool(sToolID))
            {
                MessageBox.Show("Load TDM Tool " + sToolID + " failed!");
                return;
            }

            UpdateToolDetails();

        }

        /// <summary>
        /// Imports each selected row in turn: it loads the tool, may pick a tech guide, writes
        /// ID.xml to the temp directory and calls the CAMTool creator. A failed load shows a
        /// message and ends the whole loop. When the app setting CloseDialogAfterImport is exactly
        /// "1", the dialog closes afterward.
        /// </summary>
        private void createTool_Click(object sender, EventArgs e)
        {
            string sTempDir = "";
            // If the delegate throws, sTempDir stays empty and the XML file path is then just the
            // tool ID with ".xml".
            if (GetTempDirectory != null)
            {
                try
                {
                    sTempDir = GetTempDirectory();
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("invoke GetTempDirectory failed! Message: " + ex.Message);
                }

            }
            else if (_ICAMAccess != null)
            {
                _ICAMAccess.GetTempDirectory(ref sTempDir);
            }

            // Without a connection nothing is imported and no message is given.
            if (_TDM2CAMUtil.IsConnected())
            {
                DataGridViewSelectedRowCollection dgvSRC = ToolListGridView.SelectedRows;
                foreach (DataGridViewRow dr in dgvSRC)
                {

                    string sToolID = dr.Cells["_Id"].Value.ToString();
                    // "NONE" stands for no earlier tech guide when the grid has no TechIndex
                    // column, and leads to the selection dialog if feeds and speeds are shown.
                    string sLastU = "NONE";
                    if (ToolListGridView.Columns.Contains("TechIndex"))
                        sLastU = dr.Cells["TechIndex"].Value.ToString();

                    if (ToolListGridView.Columns.Contains("LISTLISTPOS"))
                        _sToollistPos = dr.Cells["LISTLISTPOS"].Value.ToString();

                    // Loaded once per row, since GetLoadedCAMClass, SaveToolAsXML and GetCADId
                    // below all use this loaded tool.
                    if (!_TDM2CAMUtil.LoadTool(sToolID))
                    {
                        MessageBox.Show("Load TDM Tool " + sToolID + " failed!");
                        return;
                    }

                    // -1 is passed on when no tech guide was chosen, for example when the handler
                    // is missing or the dialog is not shown in tool creation.
                    int iTechGuideToUse = -1;
                    if (_IFeedsAndSpeedsHandler != null)
                    {
                        List<string> lTechGuides = new List<string>();
                        string sCAMClass = "";
                        string sCAMSubClass = "";
                        // The class values are read but not used further in this method.
                        _TDM2CAMUtil.GetLoadedCAMClass(ref sCAMClass, ref sCAMSubClass);
                        if (_IFeedsAndSpeedsHandler.showFeedsAndSpeedsDialogInToolCreationDialog())
                        {
                            if (sLastU != "" && sLastU != "NONE")
                            {
                                DataTable dt = new DataTable();
                                _TDM2CAMUtil.GetToolTechnoTable(ref dt);
                                foreach (DataRow drx in dt.Rows)
                                {
                                    // A match by TechIndex text gives the Key column as an index.
                                    // For example, with sLastU "3" and a row with TechIndex "3"
                                    // and Key "7", the guide is 7. With no match it stays -1.
                                    if (drx["TechIndex"].ToString() == sLastU)
                                    {
                                        iTechGuideToUse = Convert.ToInt32(drx["Key"].ToString());
                                        break;
                                    }
                                }
                                //pick technoguide from TDM which was used before or dialogue to select one
                            }
                            else
                            {
                                // Shown modally per tool; the part material delegates are handed
                                // on only when set, so the dialog keeps its own defaults
                                // otherwise.
                                TDM2CAMTechnoDialog tdm2CAMTechnoDialog = new TDM2CAMTechnoDialog(_TDM2CAMUtil, _ICAMAccess.GetCAMObject());
                                if (GetPartMaterial1 != null)
                                    tdm2CAMTechnoDialog.GetPartMaterial1 = GetPartMaterial1;
                                if (GetPartMaterial2 != null)
                                    tdm2CAMTechnoDialog.GetPartMaterial2 = GetPartMaterial2;
                                if (GetPartMaterial3 != null)
                                    tdm2CAMTechnoDialog.GetPartMaterial3 = GetPartMaterial3;
                                tdm2CAMTechnoDialog.ShowDialog();
                                iTechGuideToUse = tdm2CAMTechnoDialog.getSelectedIndex();
                            }
                        }
                    }
                    Cursor.Current = Cursors.WaitCursor;
                    // One XML file per tool ID, so importing the same ID again writes the same
                    // path.
                    string sToolXML = System.IO.Path.Combine(sTempDir, sToolID + ".xml");

                    // The tool list ID and position go along with the tool; on the mill and turn
                    // tabs the list ID is empty.
                    _TDM2CAMUtil.SaveToolAsXML(sToolXML, iTechGuideToUse, _sToollistId, _sToollistPos);

                    //get custom parameters from TDMCAM.DLL necessary for CAM creation
                    string sCADID = _TDM2CAMUtil.GetCADId();
                    // The delegate wins over the access object; its exceptions are shown and the
                    // next selected row is still handled.
                    if (CreateCAMTool != null)
                    {
                        try
                        {
                            CreateCAMTool(sToolID, sCADID, sToolXML, _SolidDir);
                        }
                        catch (System.Exception ex)
                        {
                            MessageBox.Show("invoke CreateCAMTool failed! Message: " + ex.Message);
                        }
                    }
                    else if (_ICAMAccess != null)
                    {
                        _ICAMAccess.CreateCAMTool(sToolID, sCADID, sToolXML, _SolidDir);
                    }

                }

                Cursor.Current = Cursors.Default;

                // Checked once after all rows, and only when connected.
                string sCloseDialog = GetAppSetting(_config, "CloseDialogAfterImport");
                if (sCloseDialog == "1")
                {
                    Close();
                }
            }
        }

        private void ToolListGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

            // Compared by page, as removed pages shift the indexes.
            if (tabControl1.SelectedTab != tabImportToolList) //No import in case of ToolList Import / Export
            {
                createTool_Click(sender, e);
            }
        }

        /// <summary>
        /// Puts the entered row's tool ID in the text box and loads it, so the details follow the
        /// row. A null event argument falls back to the grid's current row. Rows whose first cell
        /// is empty load nothing.
        /// </summary>
        private void ToolListGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            int iCurRow = -1;
            if (e != null)
                iCurRow = e.RowIndex;
            else
                iCurRow = ToolListGridView.CurrentRow.Index;

            if (-1 != iCurRow)
            {
                DataGridViewRow dr = ToolListGridView.Rows[iCurRow];
                // Cell 0 is the _Id column, which the tab updates never remove.
                DataGridViewCell dgvc = dr.Cells[0];
                if (dgvc.Value != null)
                {
                    ToolIdTextBox.Text = dr.Cells[0].Value.ToString();

                    // Cleared first so a grid without LISTLISTPOS does not keep the position of a
                    // previous row.
                    _sToollistPos = "";
                    if (ToolListGridView.Columns.Contains("LISTLISTPOS"))
                        _sToollistPos = dr.Cells["LISTLISTPOS"].Value.ToString();

                    LoadTool();
                }
            }
        }

        /// <summary>
        /// Enter loads the typed ID and shows it as the only grid row, filled from the loaded
        /// tool's parameters. Any other key clears the grid and details but keeps the typed text.
        /// </summary>
        private void ToolIdTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Return == e.KeyCode)
            {
                LoadTool();

                // create tool entry in tool grid, also when no other key cleared it first
                ToolListGridView.Rows.Clear();
                ToolListGridView.Rows.Add();
                ToolListGridView.Rows[0].Cells["_Id"].Value = ToolIdTextBox.Text;
                UpdateToolListGridViewWithLoadedTool(0);
                // Selecting the row lets createTool_Click, which reads SelectedRows, import the
                // typed tool.
                ToolListGridView.Rows[0].Selected = true;
            }
            else
            {
                ResetToolDetails(false);
                ToolListGridView.Rows.Clear();
            }
        }

        private void ToolLoad_Click(object sender, EventArgs e)
        {
            LoadTool();
        }

        /// <summary>
        /// Only buttons in _CAMClass_Button are visible, so the lookup always finds a key for a
        /// click.
        /// </summary>
        private void ClickOnCAMClass(object sender, EventArgs e)
        {

            _selectedDestGroupID = _CAMClass_Button[(Button)sender];

            SetButtonActive((Button)sender);

            //update of tool grid 
            updateListOfMatchingTools();
        }

        /// <summary>
        /// Fills the details grid with label and value pairs of the loaded tool, shows its image
        /// and highlights the class button. Item2 is the label and Item3 the value; Item1 is the
        /// key that UpdateToolListGridViewWithLoadedTool matches against column names.
        /// </summary>
        private void UpdateToolDetails()
        {

            ToolDetailsGridView.Rows.Clear();

            List<Tuple<string, string, string>> lParameter = new List<Tuple<string, string, string>>();
            short iToolClassType = 0;
            string sDestClassID = "";
            string sDestClassGroupId = "";

            _TDM2CAMUtil.GetToolDetails(_sToollistId, _sToollistPos, ref lParameter, ref iToolClassType, ref sDestClassID, ref sDestClassGroupId, "");

            int iCntr = 0;
            foreach (Tuple<string, string, string> tp in lParameter)
            {
                ToolDetailsGridView.Rows.Add();
                ToolDetailsGridView.Rows[iCntr].Cells[0].Value = tp.Item2;
                ToolDetailsGridView.Rows[iCntr].Cells[1].Value = tp.Item3;
                iCntr++;
            }
            Show2DGraphic();

            // Matches by substring in dictionary order, so the first button whose class text
            // contains sDestClassID wins; an empty ID matches any button. With no match the result
            // is null and the highlight is cleared.
            Button bToSet = (from x in _CAMClass_Button where x.Value.Contains(sDestClassID) select x.Key).FirstOrDefault();           

            SetButtonActive(bToSet);
        }

        /// <summary>
        /// The default clears the typed ID too; the key handler passes false to keep the text being
        /// typed.
        /// </summary>
        private void ResetToolDetails(bool ResetToolIdTextBox = true)
        {
            if (ResetToolIdTextBox) ToolIdTextBox.Text = "";
            ToolDetailsGridView.Rows.Clear();
            // Disposed before clearing so the bitmap's file is released at once.
            if (Tool2DGraphic.Image != null) Tool2DGraphic.Image.Dispose();
            Tool2DGraphic.Image = null;
        }

        /// <summary>
        /// Looks for ID.png in the solid directory, then the user image directory, then the image
        /// directory, and takes the first existing one. If none exists the last path is still
        /// tried, the Bitmap constructor throws and the image is cleared.
        /// </summary>
        private void Show2DGraphic()
        {
            string sFile = Path.Combine(_SolidDir, ToolIdTextBox.Text + ".png");
            if (!File.Exists(sFile))
                sFile = Path.Combine(_ImageUserDir, ToolIdTextBox.Text + ".png");
            if (!File.Exists(sFile))
                sFile = Path.Combine(_ImageDir, ToolIdTextBox.Text + ".png");

            _TDM2CAMUtil.DebugWrite("Show Bitmap " + sFile);
            try
            {
                // Bitmap(string) keeps the file open for as long as the image exists, so the
                // old one is disposed.
                if (Tool2DGraphic.Image != null) Tool2DGraphic.Image.Dispose();
                Tool2DGraphic.Image = new Bitmap(sFile);
            }
            catch (Exception)
            {
                Tool2DGraphic.Image = null;
            }
        }

        /// <summary>
        /// Moves the highlight from the old button to the new one; null for either side is ignored
        /// by ChangeColor, so passing null just clears it.
        /// </summary>
        private void SetButtonActive(Button Btn)
        {
            ChangeColor(_selectedButton, Color.Black);
            ChangeColor(Btn, Color.WhiteSmoke);
            _selectedButton = Btn;
        }
        /// <summary>
        /// Black means normal style; any other color gives a flat button with a 1 pixel border in
        /// that color.
        /// </summary>
        private void ChangeColor(Button Btn, Color BorderColor)
        {
            if (Btn == null) return;
            if (BorderColor == Color.Black)
                Btn.FlatStyle = FlatStyle.Standard;
            else
                Btn.FlatStyle = FlatStyle.Flat;
            Btn.FlatAppearance.BorderColor = BorderColor;
            Btn.FlatAppearance.BorderSize = 1;
            Btn.Refresh();
        }

        /// <summary>
        /// Every tab change clears the grid, highlight and details, then sets the buttons,
        /// read-only state and multi-select for the new tab and rebuilds the columns. It chooses by
        /// page name, so removed tabs need no special case.
        /// </summary>
        private void TabChanged(object sender, EventArgs e)
        {
            ToolListGridView.Rows.Clear();
            SetButtonActive(null);
            ResetToolDetails();

            switch (tabControl1.SelectedTab.Name)
            {
                case "tabMillDrill":
                    {
                        ToolNb.Visible = false;
                        ToolCutTime.Visible = false;
                        CreateToolList.Visible = false;
                        createTool.Visible = true;
                        ToolIdTextBox.ReadOnly = false;
                        // Reset on every tab so list context from the import tab is never passed
                        // when a single tool is imported.
                        _sToollistId = "";
                        ToolListGridView.MultiSelect = false;
                        if (_IFeedsAndSpeedsHandler != null)
                        {
                            if (!_IFeedsAndSpeedsHandler.showFeedsAndSpeedsDialogInToolCreationDialog())
                            {
                                ToolListGridView.MultiSelect = true;
                            }
                        }

                        MillToolsTab_Update();
                        break;
                    }
                case "tabTurn":
                    {
                        ToolNb.Visible = false;
                        ToolCutTime.Visible = false;
                        CreateToolList.Visible = false;
                        createTool.Visible = true;
                        ToolIdTextBox.ReadOnly = false;
                        _sToollistId = "";
                        ToolListGridView.MultiSelect = false;
                        if (_IFeedsAndSpeedsHandler != null)
                        {
                            if (!_IFeedsAndSpeedsHandler.showFeedsAndSpeedsDialogInToolCreationDialog())
                            {
                                ToolListGridView.MultiSelect = true;
                            }
                        }

                        LatheToolsTab_Update();
                        break;
                    }
                case "tabImportToolList":
                    {
                        ToolNb.Visible = true;
                        ToolCutTime.Visible = false;
                        createTool.Visible = true;
                        CreateToolList.Visible = false;
                        // On the list tabs the tool ID comes from the list, so typing is blocked.
                        ToolIdTextBox.ReadOnly = true;
                        _sToollistId = "";
                        // Importing from a list allows several rows, regardless of the
                        // feeds-and-speeds setting.
                        ToolListGridView.MultiSelect = true;

                        ImportToolListTab_Update();
                        break;
                    }
                case "tabToolList":
                    {
                        ToolNb.Visible = true;
                        ToolCutTime.Visible = true;
                        createTool.Visible = false;
                        // Export shows CreateToolList in place of createTool; both sit at the same
                        // place in the details box.
                        CreateToolList.Visible = true;
                        ToolIdTextBox.ReadOnly = true;
                        _sToollistId = "";
                        ToolListGridView.MultiSelect = false;

                        ToolListTab_Update();
                        break;
                    }
            }
        }

        /// <summary>
        /// Keeps column 0 (_Id) and replaces the rest with the mill/drill columns from the handler.
        /// _lParameter is refilled here and used again by later updates.
        /// </summary>
        private void MillToolsTab_Update()
        {
            while (ToolListGridView.Columns.Count > 1)
                ToolListGridView.Columns.RemoveAt(1);

            _lParameter.Clear();
            if (_IRotationalToolHandler != null)
                _IRotationalToolHandler.GetMillDrillToolColumns(ref _lParameter);
            //display parameter of rot. tools
            foreach (string sStr in _lParameter)
            {
                ToolListGridView.Columns.Add(sStr, sStr);
            }
        }

        /// <summary>
        /// Same as MillToolsTab_Update but with the turn handler's column list.
        /// </summary>
        private void LatheToolsTab_Update()
        {
            while (ToolListGridView.Columns.Count > 1)
                ToolListGridView.Columns.RemoveAt(1);

            //display parameter of lathe tools
            _lParameter.Clear();
            if (_ITurnToolHandler != null)
                _ITurnToolHandler.GetTurnToolColumns(ref _lParameter);
            foreach (string sStr in _lParameter)
            {
                ToolListGridView.Columns.Add(sStr, sStr);
            }
        }     

        /// <summary>
        /// Rebuilds the columns, reloads all tool lists and refills both combo boxes: list IDs in
        /// TLListComboBox and each distinct machine name once in the filter.
        /// </summary>
        private void ImportToolListTab_Update()
        {
            _TDM2CAMUtil.DebugWrite("ImportToolListTab_Update");
            //Remove additional parameters columns
            while (ToolListGridView.Columns.Count > 1)
                ToolListGridView.Columns.RemoveAt(1);
            //Then display TL
            _lParameter.Clear();
            if (_IToolListImportHandler != null)
                _IToolListImportHandler.GetToolListImportColumns(ref _lParameter);
            foreach (string sStr in _lParameter)
            {
                ToolListGridView.Columns.Add(sStr, sStr);
            }

            string sGotcha = "";
            try
            {
                // sGotcha keeps the name being processed so the message can name the column that
                // failed.
                foreach (string sStr in _lParameter)
                {
                    sGotcha = sStr;
                    ToolListGridView.Columns[sStr].Visible = true;
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("Parameter " + sGotcha + " not found for Tool List");
            }
            // Cleared first, since GetAllToolLists is passed by ref and the lists are shared with
            // the filter and text handlers.
            _ToolListListTuple_StringString.Clear();
            _TDM2CAMUtil.GetAllToolLists(ref _ToolListListTuple_StringString);

            TLListComboBox.Items.Clear(); //combo box used for selecting the tools for the list
            TLListMachineFilterComboBox.Items.Clear();

            //adding an empty slot first so the filter can be cleared
            TLListMachineFilterComboBox.Items.Add(""); 
            for (int iToolListCount = 0; iToolListCount< _ToolListListTuple_StringString.Count; iToolListCount++)
            {
                List<Tuple<string, string>> tuple = _ToolListListTuple_StringString[iToolListCount];
                for (int iTupleCount = 0; iTupleCount < tuple.Count; iTupleCount++)
                {
                    if (tuple[iTupleCount].Item1 == "LISTID")
                    {
                        TLListComboBox.Items.Add(tuple[iTupleCount].Item2);
                    }
                    if(tuple[iTupleCount].Item1 == "MACHINENAME")
                    {
                        //checking if machine filter already has
                        if (!TLListMachineFilterComboBox.Items.Contains(tuple[iTupleCount].Item2))
                        {
                            // Contains keeps each machine once, for example two lists on machine
                            // M1 give one M1 entry.
                            TLListMachineFilterComboBox.Items.Add(tuple[iTupleCount].Item2);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Clears the NC program and part name boxes, then fills them from the tool list whose
        /// LISTID equals the given ID. An unknown or empty ID leaves both boxes empty.
        /// </summary>
        private void updateNCProgWorkpiece(string sToollistId)
        {
            textBoxNCProg.Text = "";
            textBoxPartName.Text = "";

            _TDM2CAMUtil.DebugWrite("updateNCProgWorkpiece");

            for (int iToolListCount = 0; iToolListCount < _ToolListListTuple_StringString.Count; iToolListCount++)
            {
                List<Tuple<string, string>> tuple = _ToolListListTuple_StringString[iToolListCount];
                for (int iTupleCount = 0; iTupleCount < tuple.Count; iTupleCount++)
                {
                    if (tuple[iTupleCount].Item1 == "LISTID" && tuple[iTupleCount].Item2 == sToollistId)
                    {
                        for (int i = 0; i < tuple.Count; i++)
                        {
                            if (tuple[i].Item1 == "NCPROGRAM")
                            {
                                textBoxNCProg.Text = tuple[i].Item2;
                            }
                            else if (tuple[i].Item1 == "PARTNAME")
                            {
                                textBoxPartName.Text = tuple[i].Item2;
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Loads the given tool list into the helper and fills the grid with its tools, sorted by
        /// ID. The ID is stored in _sToollistId first, so later detail and XML calls carry it even
        /// when the load fails. A failure shows a message and leaves the grid as it was.
        /// </summary>
        private void updateListOfToolListTools(string sToollistId)
        {
            try
            {
                _TDM2CAMUtil.DebugWrite("updateListOfToolListTools");

                _sToollistId = sToollistId;

                if (!_TDM2CAMUtil.LoadToolList(_sToollistId))
                {
                    MessageBox.Show("Load TDM Tool List " + _sToollistId + " failed!");
                    return;
                }

                List<Dictionary<string, string>> lDictList = new List<Dictionary<string, string>>();
                // Same column mapping as updateListOfMatchingTools: keys without a matching column
                // are dropped.
                _TDM2CAMUtil.GetAllToolListTools(sToollistId, ref lDictList, ref _lParameter);

                ToolListGridView.Rows.Clear();

                //Tool(s) found
                int iCntr = 0;
                foreach (Dictionary<string, string> dict in lDictList)
                {
                    ToolListGridView.Rows.Add();
                    foreach (KeyValuePair<string, string> kvp in dict)
                    {
                        if (ToolListGridView.Columns.Contains(kvp.Key))

                            ToolListGridView.Rows[iCntr].Cells[kvp.Key].Value = kvp.Value;
                    }
                    iCntr++;
                }

                ToolListGridView.ClearSelection();
                ToolListGridView.CurrentCell = null;
                ToolListGridView.Sort(ToolListGridView.Columns["_Id"], ListSortDirection.Ascending);

                //update tool dialog with first tool
                bool bAnyToCopy = false;
                if (1 <= iCntr && bAnyToCopy != false)
                {
                    string sToolID = ToolListGridView.Rows[0].Cells["_Id"].Value.ToString();
                    ToolIdTextBox.Text = sToolID;
                    ToolListGridView.Rows[0].Selected = true;
                    LoadTool();
                }
                else
                    ResetToolDetails();
            }
            catch (Exception ex)
            {
                MessageBox.Show("updateListOfToolListTools failed!\n" + ex.Message);
            }
        }

        /// <summary>
        /// Runs on every text change, including typing, selection and the ResetText in the machine
        /// filter handler. Only a listed ID is loaded here; TLListComboBox_KeyDown loads any typed
        /// ID on Enter.
        /// </summary>
        private void TLListComboBox_TextChanged(object sender, EventArgs e)
        {
            //if list selected, update tool list grid and workpiece / NC Program texts for selected tool list
            //TLListComboBox is only populated with filtered values so no need to filter.
            string sToollistId = TLListComboBox.Text;
            if (TLListComboBox.Items.Contains(sToollistId))
                updateListOfToolListTools(sToollistId);
            updateNCProgWorkpiece(sToollistId);
            
        }

        /// <summary>
        /// Enter tries to load any typed ID, including ones not in the list; an unknown ID ends in
        /// the load failure message.
        /// </summary>
        private void TLListComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Return == e.KeyCode)
                updateListOfToolListTools(TLListComboBox.Text);
        }

        //triggers tool list selector update when machine name is changed
        private void TlListMachFilterSelValChanged(object sender, EventArgs e)
        {
            // ResetText raises TextChanged with empty text, which clears the NC program and part
            // name boxes through updateNCProgWorkpiece.
            TLListComboBox.Items.Clear();
            TLListComboBox.SelectedIndex = -1;
            TLListComboBox.ResetText();
            ToolListGridView.Rows.Clear();
            // The index is read from the filter's items, so the empty first entry gives an empty
            // filter that matches every machine.
            string sfilterMachine = TLListMachineFilterComboBox.Items[TLListMachineFilterComboBox.SelectedIndex].ToString();
            // The list ID is read first, wherever its tuple stands. The break then skips the rest
            // of that list. Lists without a MACHINENAME tuple are never offered, even with the
            // empty filter.
            for (int iToolListCount = 0; iToolListCount < _ToolListListTuple_StringString.Count; iToolListCount++)
            {
                //getting the ToolList ID. Not guaranteed that the first tuple is the list ID so cannot be done on the initialization of this.
                List<Tuple<string, string>> tuple = _ToolListListTuple_StringString[iToolListCount];
                // Found up front so a MACHINENAME pair that comes before LISTID still knows its
                // list.
                string sToolListstr = tuple.Where(t => t.Item1 == "LISTID").Select(t => t.Item2).FirstOrDefault() ?? "";
                for (int iTupleCount = 0; iTupleCount < tuple.Count; iTupleCount++)
                {
                    if (tuple[iTupleCount].Item1 == "LISTID")
                    {
                        sToolListstr = tuple[iTupleCount].Item2;
                    }
                    else if ((tuple[iTupleCount].Item1 == "MACHINENAME"))
                    {
                        if(tuple[iTupleCount].Item2 == sfilterMachine || sfilterMachine.Equals(""))
                        {
                            // A list whose LISTID is empty is skipped even when its machine
                            // matches.
                            if (sToolListstr != "")
                            {
                                TLListComboBox.Items.Add(sToolListstr);
                                break; //move on to next tool list since we reached the machine filter.
                            } 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the export view: columns from the handler, ID and NC program text boxes, and one
        /// row per tool used in the current program. Each row's parameters come from loading that
        /// tool, and ToolNb and ToolCutTime are filled by index from parallel lists.
        /// </summary>
        private void ToolListTab_Update()
        {
            _TDM2CAMUtil.DebugWrite("ToolListTab_Enter");

            while (ToolListGridView.Columns.Count > 1)
                ToolListGridView.Columns.RemoveAt(1);

            //display parameter of tools
            _lParameter.Clear();
            if (_IToolListHandler != null)
                _IToolListHandler.GetToolListColumns(ref _lParameter);
            foreach (string sStr in _lParameter)
            {
                ToolListGridView.Columns.Add(sStr, sStr);
            }

            string sGotcha = "";
            try
            {
                foreach (string sStr in _lParameter)
                {
                    sGotcha = sStr;
                    ToolListGridView.Columns[sStr].Visible = true;
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("Parameter " + sGotcha + " not found for Tool List");
            }


            //Display NC program ID and workpiece in text box
            StringBuilder sPartID = new StringBuilder();
            // The delegate wins over the handler; if it throws, sPartID stays empty.
            if (GetNCProgramName != null)
            {
                try
                {
                    string sName = GetNCProgramName();
                    sPartID.Append(sName);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("invoke GetNCProgramName failed! Message: " + ex.Message);
                }
            }
            else if (_IToolListHandler != null)
                _IToolListHandler.GetNCProgramName(ref sPartID);

            // Filled only when empty, so text the user typed survives later tab switches.
            if (ListIDtextBox.Text.Length == 0)
                ListIDtextBox.Text = sPartID.ToString();

            if (NCProgramtextBox.Text.Length == 0)
                NCProgramtextBox.Text = sPartID.ToString();

            ToolListGridView.Rows.Clear();

            //reading tools used in current program first if a interface implementation is present
            List<string> lUsedTools = new List<string>();
            List<int> lUsedToolNbs = new List<int>();
            List<double> lUsedToolCutTimes = new List<double>();
            // The three lists are parallel: entry i of each belongs to the tool at row i.
            if (_IToolListHandler != null)
                _IToolListHandler.GetToolsUsedInProgram(ref lUsedTools, ref lUsedToolNbs, ref lUsedToolCutTimes);

            int iCntr = 0;
            string sTID = "";
            for (iCntr = 0; iCntr < lUsedTools.Count; iCntr++)
            {
                sTID = lUsedTools[iCntr];

                ToolListGridView.Rows.Add();
                ToolListGridView.Rows[iCntr].Cells["_Id"].Value = sTID;

                //get parameter from TDM
                bool bLoaded = _TDM2CAMUtil.LoadTool(sTID);
                if (bLoaded)
                    UpdateToolListGridViewWithLoadedTool(iCntr);

                //ToolNB/CutTime if available
                if (ToolListGridView.Columns.Contains("ToolNb"))
                {
                    ToolListGridView.Rows[iCntr].Cells["ToolNb"].Value = lUsedToolNbs[iCntr].ToString();
                }
                if (ToolListGridView.Columns.Contains("ToolCutTime"))
                {
                    ToolListGridView.Rows[iCntr].Cells["ToolCutTime"].Value = lUsedToolCutTimes[iCntr].ToString();
                }
            }
        }

        /// <summary>
        /// Writes the loaded tool's parameter values into row iRow, one cell per parameter whose
        /// key (Item1) is a column name. It uses whatever tool the helper loaded last, so LoadTool
        /// must run first.
        /// </summary>
        private void UpdateToolListGridViewWithLoadedTool(int iRow)
        {
            //get parameter from TDM
            List<Tuple<string, string, string>> lParameter = new List<Tuple<string, string, string>>();
            short iToolClassType = 0;
            string sDestClassID = "";
            string sDestClassGroupId = "";
            _TDM2CAMUtil.GetToolDetails(_sToollistId, _sToollistPos, ref lParameter, ref iToolClassType, ref sDestClassID, ref sDestClassGroupId, "");
            if (0 < lParameter.Count)
            {
                foreach (Tuple<string, string, string> tp in lParameter)
                {
                    if (ToolListGridView.Columns.Contains(tp.Item1))
                    {
                        ToolListGridView.Rows[iRow].Cells[tp.Item1].Value = tp.Item3;
                    }
                }
            }
        }

        /// <summary>
        /// Collects ID, tool number and cut time of every grid row and saves them with the list ID,
        /// NC program and workpiece text as one tool list. Cut times above 99999.99 are counted
        /// first and the user may cancel. For example, 100000 counts, 99999.99 does not.
        /// </summary>
        private void ToolListCreate_Click(object sender, EventArgs e)
        {
            string sListID = ListIDtextBox.Text;
            string sNCProgram = NCProgramtextBox.Text;
            string sWorkpieceDesc = WorkpiecetextBox.Text;
            string sNCPgmURN = "";
            string sToolIDs = "";

            int iExceedingCutTimes = 0;

            //create ToolListEx class, no update on TDM except update of LISTINITIALURN with NCProgramURN
            List<string> lToolIDList = new List<string>();
            List<string> lToolNbList = new List<string>();
            // Every tool gets the value 2 in this list.
            List<short> lToolAPList = new List<short>();
            List<string> lToolCutTimeList = new List<string>();
            for (int iCntr = 0; iCntr < ToolListGridView.RowCount; iCntr++)
            {
                string sToolID = ToolListGridView.Rows[iCntr].Cells["_Id"].Value.ToString();
                string sToolNb = "";
                if (ToolListGridView.Columns.Contains("ToolNb"))
                    sToolNb = ToolListGridView.Rows[iCntr].Cells["ToolNb"].Value.ToString();
                // "0.0" is used when the grid has no cut time column, so parsing below still has a
                // value.
                string cutTime = "0.0";
                if (ToolListGridView.Columns.Contains("ToolCutTime"))
                {
                    cutTime = ToolListGridView.Rows[iCntr].Cells["ToolCutTime"].Value.ToString();
                    // The comma is swapped for a dot so both "12,5" and "12.5" parse as 12.5 with
                    // the invariant culture.
                    cutTime = cutTime.Replace(",", ".");
                }
                lToolIDList.Add(sToolID);
                lToolNbList.Add(sToolNb);
                lToolAPList.Add(2);
                lToolCutTimeList.Add(cutTime);

                // AllowDecimalPoint allows digits and one dot only; a sign, thousands separator or
                // exponent makes Parse throw, and nothing here catches it.
                double dCutTime = Double.Parse(cutTime, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.NumberFormatInfo.InvariantInfo);
                if (dCutTime > 99999.99)
                {
                    iExceedingCutTimes = iExceedingCutTimes + 1;
                    sToolIDs = sToolIDs + " " + sToolID;
                }
            }

            if (iExceedingCutTimes > 0)
            {
                // Yes goes on with the save, including the too-large values; No returns before
                // anything is saved.
                DialogResult dlgr = MessageBox.Show("Cuttime exeeds max value (99999.99) for " + iExceedingCutTimes + " Tools\nTool IDs: " + sToolIDs + " \nContinue?", "Cut Time Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dlgr == DialogResult.No)
                {
                    return;
                }
            }
        

            // sNCPgmURN stays empty here. The lists are passed by ref in the order IDs, values of
            // 2, numbers, cut times.
            _TDM2CAMUtil.SaveToolList(sListID, sNCProgram, sWorkpieceDesc, sNCPgmURN, 
                                    ref lToolIDList, ref lToolAPList, ref lToolNbList, ref lToolCutTimeList);
        }

        /// <summary>
        /// Passes a CAM object to the access object after construction, for dialogs made with null.
        /// </summary>
        public void SetCAMObject(object iCAMObject)
        {
            _ICAMAccess.SetCAMObject(ref iCAMObject);
        }

        /// <summary>
        /// Returns the app setting's value, or string.Empty when the key is missing or its value is
        /// empty. For example, with no CloseDialogAfterImport key it returns "", so the dialog
        /// stays open after import.
        /// </summary>
        public string GetAppSetting(Configuration config, string key)
        {
            KeyValueConfigurationElement element = config.AppSettings.Settings[key];
            if (element != null)
            {
                string value = element.Value;
                if (!String.IsNullOrEmpty(value))
                    return value;
            }
            return string.Empty;
        }

        /// <summary>
        /// Saves size and position only in Normal state, so a maximized or minimized window never
        /// overwrites the stored bounds.
        /// </summary>
        private void TDM2CAMToolDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.ToolDialogSize = this.Size;
                Properties.Settings.Default.ToolDialogPosition = this.Location;
                Properties.Settings.Default.Save();
            }
        }

        private void TDM2CAMToolDialog_Load(object sender, EventArgs e)
        {
            // A zero width or height means nothing was saved yet, so the designer size stays.
            if (Properties.Settings.Default.ToolDialogSize.Width != 0 && Properties.Settings.Default.ToolDialogSize.Height != 0)
            {
                this.Size = Properties.Settings.Default.ToolDialogSize;
            }
            // Both X and Y must be non-zero, so a saved position with X or Y equal to 0 is not
            // restored.
            if (Properties.Settings.Default.ToolDialogPosition.X != 0 && Properties.Settings.Default.ToolDialogPosition.Y != 0)
            {
                this.Location = Properties.Settings.Default.ToolDialogPosition;
            }
        }      

        protected override void Dispose(bool disposing)
        {
            // components holds the image list and other designer parts created with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds all controls. SelectedIndexChanged is wired to TabChanged, and each class
        /// button's Click to ClickOnCAMClass. The tool grid starts with the _Id, ToolNb and
        /// ToolCutTime columns, and ToolNb and ToolCutTime are hidden. createTool and
        /// CreateToolList share one position, and TabChanged shows one of them at a time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TDM2CAMToolDialog));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabMillDrill = new System.Windows.Forms.TabPage();
            this.btnRot16 = new System.Windows.Forms.Button();
            this.btnRot15 = new System.Windows.Forms.Button();
            this.btnRot14 = new System.Windows.Forms.Button();
            this.btnRot20 = new System.Windows.Forms.Button();
            this.btnRot19 = new System.Windows.Forms.Button();
            this.btnRot18 = new System.Windows.Forms.Button();
            this.btnRot17 = new System.Windows.Forms.Button();
            this.btnRot13 = new System.Windows.Forms.Button();
            this.btnRot11 = new System.Windows.Forms.Button();
            this.btnRot10 = new System.Windows.Forms.Button();
            this.btnRot9 = new System.Windows.Forms.Button();
            this.btnRot7 = new System.Windows.Forms.Button();
            this.btnRot6 = new System.Windows.Forms.Button();
            this.btnRot5 = new System.Windows.Forms.Button();
            this.btnRot12 = new System.Windows.Forms.Button();
            this.btnRot8 = new System.Windows.Forms.Button();
            this.btnRot4 = new System.Windows.Forms.Button();
            this.btnRot3 = new System.Windows.Forms.Button();
            this.btnRot2 = new System.Windows.Forms.Button();
            this.btnRot1 = new System.Windows.Forms.Button();
            this.tabTurn = new System.Windows.Forms.TabPage();
            this.btnTurn12 = new System.Windows.Forms.Button();
            this.btnTurn11 = new System.Windows.Forms.Button();
            this.btnTurn16 = new System.Windows.Forms.Button();
            this.btnTurn15 = new System.Windows.Forms.Button();
            this.btnTurn14 = new System.Windows.Forms.Button();
            this.btnTurn13 = new System.Windows.Forms.Button();
            this.btnTurn10 = new System.Windows.Forms.Button();
            this.btnTurn9 = new System.Windows.Forms.Button();
            this.btnTurn8 = new System.Windows.Forms.Button();
            this.btnTurn7 = new System.Windows.Forms.Button();
            this.btnTurn6 = new System.Windows.Forms.Button();
            this.btnTurn5 = new System.Windows.Forms.Button();
            this.btnTurn4 = new System.Windows.Forms.Button();
            this.btnTurn3 = new System.Windows.Forms.Button();
            this.btnTurn2 = new System.Windows.Forms.Button();
            this.btnTurn1 = new System.Windows.Forms.Button();
            this.tabImportToolList = new System.Windows.Forms.TabPage();
            this.TLListMachineFilterComboBox = new System.Windows.Forms.ComboBox();
            this.MachineLabel = new System.Windows.Forms.Label();
            this.TLListComboBox = new System.Windows.Forms.ComboBox();
            this.WPLabel = new System.Windows.Forms.Label();
            this.NCPrgLabel = new System.Windows.Forms.Label();
            this.TlListLabel = new System.Windows.Forms.Label();
            this.tabToolList = new System.Windows.Forms.TabPage();
            this.WorkpieceDescLabel = new System.Windows.Forms.Label();
            this.NCProgramLabel = new System.Windows.Forms.Label();
            this.ListIDLabel = new System.Windows.Forms.Label();
            this.WorkpiecetextBox = new System.Windows.Forms.TextBox();
            this.NCProgramtextBox = new System.Windows.Forms.TextBox();
            this.ListIDtextBox = new System.Windows.Forms.TextBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.CreateToolList = new System.Windows.Forms.Button();
            this.ToolListGridView = new System.Windows.Forms.DataGridView();
            this._Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ToolNb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ToolCutTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SelectedToolDetailBox = new System.Windows.Forms.GroupBox();
            this.FileImport = new System.Windows.Forms.Button();
            this.ToolDetailsGridView = new System.Windows.Forms.DataGridView();
            this.Label = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tool2DGraphic = new System.Windows.Forms.PictureBox();
            this.ToolIDLabel = new System.Windows.Forms.Label();
            this.ToolIdTextBox = new System.Windows.Forms.TextBox();
            this.createTool = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.textBoxNCProg = new System.Windows.Forms.TextBox();
            this.textBoxPartName = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabMillDrill.SuspendLayout();
            this.tabTurn.SuspendLayout();
            this.tabImportToolList.SuspendLayout();
            this.tabToolList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToolListGridView)).BeginInit();
            this.SelectedToolDetailBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToolDetailsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tool2DGraphic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tabControl1.Controls.Add(this.tabMillDrill);
            this.tabControl1.Controls.Add(this.tabTurn);
            this.tabControl1.Controls.Add(this.tabImportToolList);
            this.tabControl1.Controls.Add(this.tabToolList);
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Location = new System.Drawing.Point(6, 6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(288, 618);
            this.tabControl1.TabIndex = 2;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.TabChanged);
            // 
            // tabMillDrill
            // 
            this.tabMillDrill.BackColor = System.Drawing.Color.White;
            this.tabMillDrill.Controls.Add(this.btnRot16);
            this.tabMillDrill.Controls.Add(this.btnRot15);
            this.tabMillDrill.Controls.Add(this.btnRot14);
            this.tabMillDrill.Controls.Add(this.btnRot20);
            this.tabMillDrill.Controls.Add(this.btnRot19);
            this.tabMillDrill.Controls.Add(this.btnRot18);
            this.tabMillDrill.Controls.Add(this.btnRot17);
            this.tabMillDrill.Controls.Add(this.btnRot13);
            this.tabMillDrill.Controls.Add(this.btnRot11);
            this.tabMillDrill.Controls.Add(this.btnRot10);
            this.tabMillDrill.Controls.Add(this.btnRot9);
            this.tabMillDrill.Controls.Add(this.btnRot7);
            this.tabMillDrill.Controls.Add(this.btnRot6);
            this.tabMillDrill.Controls.Add(this.btnRot5);
            this.tabMillDrill.Controls.Add(this.btnRot12);
            this.tabMillDrill.Controls.Add(this.btnRot8);
            this.tabMillDrill.Controls.Add(this.btnRot4);
            this.tabMillDrill.Controls.Add(this.btnRot3);
            this.tabMillDrill.Controls.Add(this.btnRot2);
            this.tabMillDrill.Controls.Add(this.btnRot1);
            this.tabMillDrill.ImageIndex = 0;
            this.tabMillDrill.Location = new System.Drawing.Point(4, 31);
            this.tabMillDrill.Name = "tabMillDrill";
            this.tabMillDrill.Padding = new System.Windows.Forms.Padding(3);
            this.tabMillDrill.Size = new System.Drawing.Size(280, 583);
            this.tabMillDrill.TabIndex = 0;
            this.tabMillDrill.ToolTipText = "Mill / Drill Tools";
            // 
            // btnRot16
            // 
            this.btnRot16.Image = ((System.Drawing.Image)(resources.GetObject("btnRot16.Image")));
            this.btnRot16.Location = new System.Drawing.Point(210, 214);
            this.btnRot16.Name = "btnRot16";
            this.btnRot16.Size = new System.Drawing.Size(64, 64);
            this.btnRot16.TabIndex = 16;
            this.btnRot16.UseVisualStyleBackColor = true;
            this.btnRot16.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnRot15
            // 
            this.btnRot15.Image = ((System.Drawing.Image)(resources.GetObject("btnRot15.Image")));
            this.btnRot15.Location = new System.Drawing.Point(140, 214);
            this.btnRot15.Name = "btnRot15";
            this.btnRot15.Size = new System.Drawing.Size(64, 64);
            this.btnRot15.TabIndex = 15;
            this.btnRot15.UseVisualStyleBackColor = true;
            this.btnRot15.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnRot14
            // 
            this.btnRot14.Image = ((System.Drawing.Image)(resources.GetObject("btnRot14.Image")));
            this.btnRot14.Location = new System.Drawing.Point(70, 215);
            this.btnRot14.Name = "btnRot14";
            this.btnRot14.Size = new System.Drawing.Size(64, 64);
            this.btnRot14.TabIndex = 14;
            this.btnRot14.UseVisualStyleBackColor = true;
            this.btnRot14.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnRot20
            // 
            this.btnRot20.Image = ((System.Drawing.Image)(resources.GetObject("btnRot20.Image")));
            this.btnRot20.Location = new System.Drawing.Point(210, 284);
            this.btnRot20.Name = "btnRot20";
            this.btnRot20.Size = new System.Drawing.Size(64, 64);
            this.btnRot20.TabIndex = 20;
            this.btnRot20.UseVisualStyleBackColor = true;
            this.btnRot20.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnRot19
            // 
            this.btnRot19.Image = ((System.Drawing.Image)(resources.GetObject("btnRot19.Image")));
            this.btnRot19.Location = new System.Drawing.Point(140, 284);
            this.btnRot19.Name = "btnRot19";
            this.btnRot19.Size = new System.Drawing.Size(64, 64);
            this.btnRot19.TabIndex = 19;
            this.btnRot19.UseVisualStyleBackColor = true;
            this.btnRot19.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnRot18
            // 
            this.btnRot18.Image = ((System.Drawing.Image)(resources.GetObject("btnRot18.Image")));
            this.btnRot18.Location = new System.Drawing.Point(70, 285);
            this.btnRot18.Name = "btnRot18";
            this.btnRot18.Size = new System.Drawing.Size(64, 64);
            this.btnRot18.TabIndex = 18;
            this.btnRot18.UseVisualStyleBackColor = true;
            this.btnRot18.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnRot17
            // 
            this.btnRot17.Image = ((System.Drawing.Image)(resources.GetObject("btnRot17.Image")));
            this.btnRot17.Location = new System.Drawing.Point(0, 285);
            this.btnRot17.Name = "btnRot17";
            this.btnRot17.Size = new System.Drawing.Size(64, 64);
            this.btnRot17.TabIndex = 17;
            this.btnRot17.UseVisualStyleBackColor = true;
            this.btnRot17.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnRot13
            // 
            this.btnRot13.Image = ((System.Drawing.Image)(resources.GetObject("btnRot13.Image")));
            this.btnRot13.Location = new System.Drawing.Point(0, 215);
            this.btnRot13.Name = "btnRot13";
            this.btnRot13.Size = new System.Drawing.Size(64, 64);
            this.btnRot13.TabIndex = 13;
            this.btnRot13.UseVisualStyleBackColor = true;
            this.btnRot13.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnRot11
            // 
            this.btnRot11.Image = ((System.Drawing.Image)(resources.GetObject("btnRot11.Image")));
            this.btnRot11.Location = new System.Drawing.Point(140, 144);
            this.btnRot11.Name = "btnRot11";
            this.btnRot11.Size = new System.Drawing.Size(64, 64);
            this.btnRot11.TabIndex = 11;
            this.btnRot11.UseVisualStyleBackColor = true;
            this.btnRot11.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnRot10
            // 
            this.btnRot10.Image = ((System.Drawing.Image)(resources.GetObject("btnRot10.Image")));
            this.btnRot10.Location = new System.Drawing.Point(70, 145);
            this.btnRot10.Name = "btnRot10";
            this.btnRot10.Size = new System.Drawing.Size(64, 64);
            this.btnRot10.TabIndex = 10;
            this.btnRot10.UseVisualStyleBackColor = true;
            this.btnRot10.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnRot9
            // 
            this.btnRot9.Image = ((System.Drawing.Image)(resources.GetObject("btnRot9.Image")));
            this.btnRot9.Location = new System.Drawing.Point(0, 145);
            this.btnRot9.Name = "btnRot9";
            this.btnRot9.Size = new System.Drawing.Size(64, 64);
            this.btnRot9.TabIndex = 9;
            this.btnRot9.UseVisualStyleBackColor = true;
            this.btnRot9.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnRot7
            // 
            this.btnRot7.Image = ((System.Drawing.Image)(resources.GetObject("btnRot7.Image")));
            this.btnRot7.Location = new System.Drawing.Point(140, 74);
            this.btnRot7.Name = "btnRot7";
            this.btnRot7.Size = new System.Drawing.Size(64, 64);
            this.btnRot7.TabIndex = 7;
            this.btnRot7.UseVisualStyleBackColor = true;
            this.btnRot7.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnRot6
            // 
            this.btnRot6.Image = ((System.Drawing.Image)(resources.GetObject("btnRot6.Image")));
            this.btnRot6.Location = new System.Drawing.Point(70, 75);
            this.btnRot6.Name = "btnRot6";
            this.btnRot6.Size = new System.Drawing.Size(64, 64);
            this.btnRot6.TabIndex = 6;
            this.btnRot6.UseVisualStyleBackColor = true;
            this.btnRot6.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnRot5
            // 
            this.btnRot5.Image = ((System.Drawing.Image)(resources.GetObject("btnRot5.Image")));
            this.btnRot5.Location = new System.Drawing.Point(0, 75);
            this.btnRot5.Name = "btnRot5";
            this.btnRot5.Size = new System.Drawing.Size(64, 64);
            this.btnRot5.TabIndex = 5;
            this.btnRot5.UseVisualStyleBackColor = true;
            this.btnRot5.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnRot12
            // 
            this.btnRot12.Image = ((System.Drawing.Image)(resources.GetObject("btnRot12.Image")));
            this.btnRot12.Location = new System.Drawing.Point(210, 144);
            this.btnRot12.Name = "btnRot12";
            this.btnRot12.Size = new System.Drawing.Size(64, 64);
            this.btnRot12.TabIndex = 12;
            this.btnRot12.UseVisualStyleBackColor = true;
            this.btnRot12.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnRot8
            // 
            this.btnRot8.Image = ((System.Drawing.Image)(resources.GetObject("btnRot8.Image")));
            this.btnRot8.Location = new System.Drawing.Point(210, 74);
            this.btnRot8.Name = "btnRot8";
            this.btnRot8.Size = new System.Drawing.Size(64, 64);
            this.btnRot8.TabIndex = 8;
            this.btnRot8.UseVisualStyleBackColor = true;
            this.btnRot8.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnRot4
            // 
            this.btnRot4.Image = ((System.Drawing.Image)(resources.GetObject("btnRot4.Image")));
            this.btnRot4.Location = new System.Drawing.Point(210, 5);
            this.btnRot4.Name = "btnRot4";
            this.btnRot4.Size = new System.Drawing.Size(64, 64);
            this.btnRot4.TabIndex = 4;
            this.btnRot4.UseVisualStyleBackColor = true;
            this.btnRot4.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnRot3
            // 
            this.btnRot3.Image = ((System.Drawing.Image)(resources.GetObject("btnRot3.Image")));
            this.btnRot3.Location = new System.Drawing.Point(140, 5);
            this.btnRot3.Name = "btnRot3";
            this.btnRot3.Size = new System.Drawing.Size(64, 64);
            this.btnRot3.TabIndex = 3;
            this.btnRot3.UseVisualStyleBackColor = true;
            this.btnRot3.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnRot2
            // 
            this.btnRot2.Image = ((System.Drawing.Image)(resources.GetObject("btnRot2.Image")));
            this.btnRot2.Location = new System.Drawing.Point(70, 5);
            this.btnRot2.Name = "btnRot2";
            this.btnRot2.Size = new System.Drawing.Size(64, 64);
            this.btnRot2.TabIndex = 2;
            this.btnRot2.UseVisualStyleBackColor = true;
            this.btnRot2.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnRot1
            // 
            this.btnRot1.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnRot1.Image = ((System.Drawing.Image)(resources.GetObject("btnRot1.Image")));
            this.btnRot1.Location = new System.Drawing.Point(0, 5);
            this.btnRot1.Name = "btnRot1";
            this.btnRot1.Size = new System.Drawing.Size(64, 64);
            this.btnRot1.TabIndex = 1;
            this.btnRot1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRot1.UseVisualStyleBackColor = false;
            this.btnRot1.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // tabTurn
            // 
            this.tabTurn.Controls.Add(this.btnTurn12);
            this.tabTurn.Controls.Add(this.btnTurn11);
            this.tabTurn.Controls.Add(this.btnTurn16);
            this.tabTurn.Controls.Add(this.btnTurn15);
            this.tabTurn.Controls.Add(this.btnTurn14);
            this.tabTurn.Controls.Add(this.btnTurn13);
            this.tabTurn.Controls.Add(this.btnTurn10);
            this.tabTurn.Controls.Add(this.btnTurn9);
            this.tabTurn.Controls.Add(this.btnTurn8);
            this.tabTurn.Controls.Add(this.btnTurn7);
            this.tabTurn.Controls.Add(this.btnTurn6);
            this.tabTurn.Controls.Add(this.btnTurn5);
            this.tabTurn.Controls.Add(this.btnTurn4);
            this.tabTurn.Controls.Add(this.btnTurn3);
            this.tabTurn.Controls.Add(this.btnTurn2);
            this.tabTurn.Controls.Add(this.btnTurn1);
            this.tabTurn.ImageIndex = 1;
            this.tabTurn.Location = new System.Drawing.Point(4, 31);
            this.tabTurn.Name = "tabTurn";
            this.tabTurn.Padding = new System.Windows.Forms.Padding(3);
            this.tabTurn.Size = new System.Drawing.Size(280, 583);
            this.tabTurn.TabIndex = 1;
            this.tabTurn.ToolTipText = "Turn Tools";
            this.tabTurn.UseVisualStyleBackColor = true;
            // 
            // btnTurn12
            // 
            this.btnTurn12.Image = ((System.Drawing.Image)(resources.GetObject("btnTurn12.Image")));
            this.btnTurn12.Location = new System.Drawing.Point(210, 145);
            this.btnTurn12.Name = "btnTurn12";
            this.btnTurn12.Size = new System.Drawing.Size(64, 64);
            this.btnTurn12.TabIndex = 33;
            this.btnTurn12.UseVisualStyleBackColor = true;
            this.btnTurn12.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnTurn11
            // 
            this.btnTurn11.Image = ((System.Drawing.Image)(resources.GetObject("btnTurn11.Image")));
            this.btnTurn11.Location = new System.Drawing.Point(140, 145);
            this.btnTurn11.Name = "btnTurn11";
            this.btnTurn11.Size = new System.Drawing.Size(64, 64);
            this.btnTurn11.TabIndex = 32;
            this.btnTurn11.UseVisualStyleBackColor = true;
            this.btnTurn11.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnTurn16
            // 
            this.btnTurn16.Image = ((System.Drawing.Image)(resources.GetObject("btnTurn16.Image")));
            this.btnTurn16.Location = new System.Drawing.Point(210, 215);
            this.btnTurn16.Name = "btnTurn16";
            this.btnTurn16.Size = new System.Drawing.Size(64, 64);
            this.btnTurn16.TabIndex = 37;
            this.btnTurn16.UseVisualStyleBackColor = true;
            this.btnTurn16.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnTurn15
            // 
            this.btnTurn15.Image = ((System.Drawing.Image)(resources.GetObject("btnTurn15.Image")));
            this.btnTurn15.Location = new System.Drawing.Point(140, 215);
            this.btnTurn15.Name = "btnTurn15";
            this.btnTurn15.Size = new System.Drawing.Size(64, 64);
            this.btnTurn15.TabIndex = 36;
            this.btnTurn15.UseVisualStyleBackColor = true;
            this.btnTurn15.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnTurn14
            // 
            this.btnTurn14.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnTurn14.Image = ((System.Drawing.Image)(resources.GetObject("btnTurn14.Image")));
            this.btnTurn14.Location = new System.Drawing.Point(70, 215);
            this.btnTurn14.Name = "btnTurn14";
            this.btnTurn14.Size = new System.Drawing.Size(64, 64);
            this.btnTurn14.TabIndex = 35;
            this.btnTurn14.UseVisualStyleBackColor = true;
            this.btnTurn14.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnTurn13
            // 
            this.btnTurn13.Image = ((System.Drawing.Image)(resources.GetObject("btnTurn13.Image")));
            this.btnTurn13.Location = new System.Drawing.Point(0, 215);
            this.btnTurn13.Name = "btnTurn13";
            this.btnTurn13.Size = new System.Drawing.Size(64, 64);
            this.btnTurn13.TabIndex = 34;
            this.btnTurn13.UseVisualStyleBackColor = true;
            this.btnTurn13.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnTurn10
            // 
            this.btnTurn10.Image = ((System.Drawing.Image)(resources.GetObject("btnTurn10.Image")));
            this.btnTurn10.Location = new System.Drawing.Point(70, 145);
            this.btnTurn10.Name = "btnTurn10";
            this.btnTurn10.Size = new System.Drawing.Size(64, 64);
            this.btnTurn10.TabIndex = 31;
            this.btnTurn10.UseVisualStyleBackColor = true;
            this.btnTurn10.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnTurn9
            // 
            this.btnTurn9.Image = ((System.Drawing.Image)(resources.GetObject("btnTurn9.Image")));
            this.btnTurn9.Location = new System.Drawing.Point(0, 145);
            this.btnTurn9.Name = "btnTurn9";
            this.btnTurn9.Size = new System.Drawing.Size(64, 64);
            this.btnTurn9.TabIndex = 30;
            this.btnTurn9.UseVisualStyleBackColor = true;
            this.btnTurn9.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnTurn8
            // 
            this.btnTurn8.Image = ((System.Drawing.Image)(resources.GetObject("btnTurn8.Image")));
            this.btnTurn8.Location = new System.Drawing.Point(210, 75);
            this.btnTurn8.Name = "btnTurn8";
            this.btnTurn8.Size = new System.Drawing.Size(64, 64);
            this.btnTurn8.TabIndex = 29;
            this.btnTurn8.UseVisualStyleBackColor = true;
            this.btnTurn8.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnTurn7
            // 
            this.btnTurn7.Image = ((System.Drawing.Image)(resources.GetObject("btnTurn7.Image")));
            this.btnTurn7.Location = new System.Drawing.Point(140, 75);
            this.btnTurn7.Name = "btnTurn7";
            this.btnTurn7.Size = new System.Drawing.Size(64, 64);
            this.btnTurn7.TabIndex = 28;
            this.btnTurn7.UseVisualStyleBackColor = true;
            this.btnTurn7.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnTurn6
            // 
            this.btnTurn6.Image = ((System.Drawing.Image)(resources.GetObject("btnTurn6.Image")));
            this.btnTurn6.Location = new System.Drawing.Point(70, 75);
            this.btnTurn6.Name = "btnTurn6";
            this.btnTurn6.Size = new System.Drawing.Size(64, 64);
            this.btnTurn6.TabIndex = 27;
            this.btnTurn6.UseVisualStyleBackColor = true;
            this.btnTurn6.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnTurn5
            // 
            this.btnTurn5.Image = ((System.Drawing.Image)(resources.GetObject("btnTurn5.Image")));
            this.btnTurn5.Location = new System.Drawing.Point(0, 75);
            this.btnTurn5.Name = "btnTurn5";
            this.btnTurn5.Size = new System.Drawing.Size(64, 64);
            this.btnTurn5.TabIndex = 26;
            this.btnTurn5.UseVisualStyleBackColor = true;
            this.btnTurn5.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnTurn4
            // 
            this.btnTurn4.Image = ((System.Drawing.Image)(resources.GetObject("btnTurn4.Image")));
            this.btnTurn4.Location = new System.Drawing.Point(210, 5);
            this.btnTurn4.Name = "btnTurn4";
            this.btnTurn4.Size = new System.Drawing.Size(64, 64);
            this.btnTurn4.TabIndex = 25;
            this.btnTurn4.UseVisualStyleBackColor = true;
            this.btnTurn4.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnTurn3
            // 
            this.btnTurn3.Image = ((System.Drawing.Image)(resources.GetObject("btnTurn3.Image")));
            this.btnTurn3.Location = new System.Drawing.Point(140, 5);
            this.btnTurn3.Name = "btnTurn3";
            this.btnTurn3.Size = new System.Drawing.Size(64, 64);
            this.btnTurn3.TabIndex = 24;
            this.btnTurn3.UseVisualStyleBackColor = true;
            this.btnTurn3.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnTurn2
            // 
            this.btnTurn2.Image = ((System.Drawing.Image)(resources.GetObject("btnTurn2.Image")));
            this.btnTurn2.Location = new System.Drawing.Point(70, 5);
            this.btnTurn2.Name = "btnTurn2";
            this.btnTurn2.Size = new System.Drawing.Size(64, 64);
            this.btnTurn2.TabIndex = 23;
            this.btnTurn2.UseVisualStyleBackColor = true;
            this.btnTurn2.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // btnTurn1
            // 
            this.btnTurn1.Image = ((System.Drawing.Image)(resources.GetObject("btnTurn1.Image")));
            this.btnTurn1.Location = new System.Drawing.Point(0, 5);
            this.btnTurn1.Name = "btnTurn1";
            this.btnTurn1.Size = new System.Drawing.Size(64, 64);
            this.btnTurn1.TabIndex = 22;
            this.btnTurn1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnTurn1.UseVisualStyleBackColor = false;
            this.btnTurn1.Click += new System.EventHandler(this.ClickOnCAMClass);
            // 
            // tabImportToolList
            // 
            this.tabImportToolList.Controls.Add(this.textBoxPartName);
            this.tabImportToolList.Controls.Add(this.textBoxNCProg);
            this.tabImportToolList.Controls.Add(this.TLListMachineFilterComboBox);
            this.tabImportToolList.Controls.Add(this.MachineLabel);
            this.tabImportToolList.Controls.Add(this.TLListComboBox);
            this.tabImportToolList.Controls.Add(this.WPLabel);
            this.tabImportToolList.Controls.Add(this.NCPrgLabel);
            this.tabImportToolList.Controls.Add(this.TlListLabel);
            this.tabImportToolList.ImageIndex = 26;
            this.tabImportToolList.Location = new System.Drawing.Point(4, 31);
            this.tabImportToolList.Name = "tabImportToolList";
            this.tabImportToolList.Size = new System.Drawing.Size(280, 583);
            this.tabImportToolList.TabIndex = 3;
            this.tabImportToolList.ToolTipText = "Import Tool List";
            this.tabImportToolList.UseVisualStyleBackColor = true;
            // 
            // TLListMachineFilterComboBox
            // 
            this.TLListMachineFilterComboBox.FormattingEnabled = true;
            this.TLListMachineFilterComboBox.Location = new System.Drawing.Point(104, 13);
            this.TLListMachineFilterComboBox.Name = "TLListMachineFilterComboBox";
            this.TLListMachineFilterComboBox.Size = new System.Drawing.Size(121, 21);
            this.TLListMachineFilterComboBox.TabIndex = 13;
            this.TLListMachineFilterComboBox.SelectedValueChanged += new System.EventHandler(this.TlListMachFilterSelValChanged);
            // 
            // MachineLabel
            // 
            this.MachineLabel.AutoSize = true;
            this.MachineLabel.Location = new System.Drawing.Point(16, 21);
            this.MachineLabel.Name = "MachineLabel";
            this.MachineLabel.Size = new System.Drawing.Size(48, 13);
            this.MachineLabel.TabIndex = 12;
            this.MachineLabel.Text = "Machine";
            // 
            // TLListComboBox
            // 
            this.TLListComboBox.FormattingEnabled = true;
            this.TLListComboBox.Location = new System.Drawing.Point(104, 44);
            this.TLListComboBox.Name = "TLListComboBox";
            this.TLListComboBox.Size = new System.Drawing.Size(121, 21);
            this.TLListComboBox.TabIndex = 11;
            this.TLListComboBox.TextChanged += new System.EventHandler(this.TLListComboBox_TextChanged);
            this.TLListComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TLListComboBox_KeyDown);
            // 
            // WPLabel
            // 
            this.WPLabel.AutoSize = true;
            this.WPLabel.Location = new System.Drawing.Point(16, 99);
            this.WPLabel.Name = "WPLabel";
            this.WPLabel.Size = new System.Drawing.Size(59, 13);
            this.WPLabel.TabIndex = 9;
            this.WPLabel.Text = "Workpiece";
            // 
            // NCPrgLabel
            // 
            this.NCPrgLabel.AutoSize = true;
            this.NCPrgLabel.Location = new System.Drawing.Point(16, 73);
            this.NCPrgLabel.Name = "NCPrgLabel";
            this.NCPrgLabel.Size = new System.Drawing.Size(64, 13);
            this.NCPrgLabel.TabIndex = 10;
            this.NCPrgLabel.Text = "NC Program";
            // 
            // TlListLabel
            // 
            this.TlListLabel.AutoSize = true;
            this.TlListLabel.Location = new System.Drawing.Point(16, 47);
            this.TlListLabel.Name = "TlListLabel";
            this.TlListLabel.Size = new System.Drawing.Size(37, 13);
            this.TlListLabel.TabIndex = 5;
            this.TlListLabel.Text = "List ID";
            // 
            // tabToolList
            // 
            this.tabToolList.Controls.Add(this.WorkpieceDescLabel);
            this.tabToolList.Controls.Add(this.NCProgramLabel);
            this.tabToolList.Controls.Add(this.ListIDLabel);
            this.tabToolList.Controls.Add(this.WorkpiecetextBox);
            this.tabToolList.Controls.Add(this.NCProgramtextBox);
            this.tabToolList.Controls.Add(this.ListIDtextBox);
            this.tabToolList.ImageIndex = 25;
            this.tabToolList.Location = new System.Drawing.Point(4, 31);
            this.tabToolList.Name = "tabToolList";
            this.tabToolList.Padding = new System.Windows.Forms.Padding(3);
            this.tabToolList.Size = new System.Drawing.Size(280, 583);
            this.tabToolList.TabIndex = 2;
            this.tabToolList.ToolTipText = "Export Tool List";
            this.tabToolList.UseVisualStyleBackColor = true;
            // 
            // WorkpieceDescLabel
            // 
            this.WorkpieceDescLabel.AutoSize = true;
            this.WorkpieceDescLabel.Location = new System.Drawing.Point(8, 61);
            this.WorkpieceDescLabel.Name = "WorkpieceDescLabel";
            this.WorkpieceDescLabel.Size = new System.Drawing.Size(59, 13);
            this.WorkpieceDescLabel.TabIndex = 4;
            this.WorkpieceDescLabel.Text = "Workpiece";
            // 
            // NCProgramLabel
            // 
            this.NCProgramLabel.AutoSize = true;
            this.NCProgramLabel.Location = new System.Drawing.Point(8, 35);
            this.NCProgramLabel.Name = "NCProgramLabel";
            this.NCProgramLabel.Size = new System.Drawing.Size(64, 13);
            this.NCProgramLabel.TabIndex = 4;
            this.NCProgramLabel.Text = "NC Program";
            // 
            // ListIDLabel
            // 
            this.ListIDLabel.AutoSize = true;
            this.ListIDLabel.Location = new System.Drawing.Point(8, 9);
            this.ListIDLabel.Name = "ListIDLabel";
            this.ListIDLabel.Size = new System.Drawing.Size(37, 13);
            this.ListIDLabel.TabIndex = 4;
            this.ListIDLabel.Text = "List ID";
            // 
            // WorkpiecetextBox
            // 
            this.WorkpiecetextBox.Location = new System.Drawing.Point(82, 58);
            this.WorkpiecetextBox.Name = "WorkpiecetextBox";
            this.WorkpiecetextBox.Size = new System.Drawing.Size(100, 20);
            this.WorkpiecetextBox.TabIndex = 3;
            // 
            // NCProgramtextBox
            // 
            this.NCProgramtextBox.Location = new System.Drawing.Point(82, 32);
            this.NCProgramtextBox.Name = "NCProgramtextBox";
            this.NCProgramtextBox.Size = new System.Drawing.Size(100, 20);
            this.NCProgramtextBox.TabIndex = 2;
            // 
            // ListIDtextBox
            // 
            this.ListIDtextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ListIDtextBox.Location = new System.Drawing.Point(82, 6);
            this.ListIDtextBox.Name = "ListIDtextBox";
            this.ListIDtextBox.Size = new System.Drawing.Size(100, 20);
            this.ListIDtextBox.TabIndex = 1;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Mill.bmp");
            this.imageList1.Images.SetKeyName(1, "Lathe.bmp");
            this.imageList1.Images.SetKeyName(2, "ToolList.bmp");
            this.imageList1.Images.SetKeyName(3, "BackBore.bmp");
            this.imageList1.Images.SetKeyName(4, "BallEndMill.bmp");
            this.imageList1.Images.SetKeyName(5, "Bore.bmp");
            this.imageList1.Images.SetKeyName(6, "CenterDrill.bmp");
            this.imageList1.Images.SetKeyName(7, "CounterSink.bmp");
            this.imageList1.Images.SetKeyName(8, "Drill.bmp");
            this.imageList1.Images.SetKeyName(9, "Face.bmp");
            this.imageList1.Images.SetKeyName(10, "FinishingEndMill.bmp");
            this.imageList1.Images.SetKeyName(11, "FlyCut.bmp");
            this.imageList1.Images.SetKeyName(12, "Form.bmp");
            this.imageList1.Images.SetKeyName(13, "KeyCut.bmp");
            this.imageList1.Images.SetKeyName(14, "Lolli.bmp");
            this.imageList1.Images.SetKeyName(15, "Reamer.bmp");
            this.imageList1.Images.SetKeyName(16, "RigidTap.bmp");
            this.imageList1.Images.SetKeyName(17, "RoughEndMill.bmp");
            this.imageList1.Images.SetKeyName(18, "RoundOver.bmp");
            this.imageList1.Images.SetKeyName(19, "Shell.bmp");
            this.imageList1.Images.SetKeyName(20, "SpotDrill.bmp");
            this.imageList1.Images.SetKeyName(21, "SpotFace.bmp");
            this.imageList1.Images.SetKeyName(22, "Tap.bmp");
            this.imageList1.Images.SetKeyName(23, "ThdMill.bmp");
            this.imageList1.Images.SetKeyName(24, "enter.bmp");
            this.imageList1.Images.SetKeyName(25, "ToolList.bmp");
            this.imageList1.Images.SetKeyName(26, "ToolListImport.bmp");
            // 
            // CreateToolList
            // 
            this.CreateToolList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CreateToolList.Location = new System.Drawing.Point(171, 573);
            this.CreateToolList.Name = "CreateToolList";
            this.CreateToolList.Size = new System.Drawing.Size(143, 25);
            this.CreateToolList.TabIndex = 0;
            this.CreateToolList.Text = "Transfer tool list to TDM";
            this.CreateToolList.UseVisualStyleBackColor = true;
            this.CreateToolList.Click += new System.EventHandler(this.ToolListCreate_Click);
            // 
            // ToolListGridView
            // 
            this.ToolListGridView.AllowUserToAddRows = false;
            this.ToolListGridView.AllowUserToDeleteRows = false;
            this.ToolListGridView.AllowUserToOrderColumns = true;
            this.ToolListGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ToolListGridView.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.ToolListGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ToolListGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._Id,
            this.ToolNb,
            this.ToolCutTime});
            this.ToolListGridView.Location = new System.Drawing.Point(4, 5);
            this.ToolListGridView.MultiSelect = false;
            this.ToolListGridView.Name = "ToolListGridView";
            this.ToolListGridView.ReadOnly = true;
            this.ToolListGridView.RowHeadersVisible = false;
            this.ToolListGridView.RowTemplate.ReadOnly = true;
            this.ToolListGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ToolListGridView.Size = new System.Drawing.Size(433, 605);
            this.ToolListGridView.TabIndex = 4;
            this.ToolListGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ToolListGridView_CellDoubleClick);
            this.ToolListGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.ToolListGridView_RowEnter);
            // 
            // _Id
            // 
            this._Id.HeaderText = "TDM Tool ID";
            this._Id.Name = "_Id";
            this._Id.ReadOnly = true;
            this._Id.ToolTipText = "TDM Tool ID";
            this._Id.Width = 136;
            // 
            // ToolNb
            // 
            this.ToolNb.HeaderText = "Tool Number";
            this.ToolNb.Name = "ToolNb";
            this.ToolNb.ReadOnly = true;
            this.ToolNb.Visible = false;
            // 
            // ToolCutTime
            // 
            this.ToolCutTime.HeaderText = "Cut Time";
            this.ToolCutTime.Name = "ToolCutTime";
            this.ToolCutTime.ReadOnly = true;
            this.ToolCutTime.Visible = false;
            // 
            // SelectedToolDetailBox
            // 
            this.SelectedToolDetailBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SelectedToolDetailBox.Controls.Add(this.FileImport);
            this.SelectedToolDetailBox.Controls.Add(this.ToolDetailsGridView);
            this.SelectedToolDetailBox.Controls.Add(this.Tool2DGraphic);
            this.SelectedToolDetailBox.Controls.Add(this.ToolIDLabel);
            this.SelectedToolDetailBox.Controls.Add(this.ToolIdTextBox);
            this.SelectedToolDetailBox.Controls.Add(this.CreateToolList);
            this.SelectedToolDetailBox.Controls.Add(this.createTool);
            this.SelectedToolDetailBox.Location = new System.Drawing.Point(3, 6);
            this.SelectedToolDetailBox.Name = "SelectedToolDetailBox";
            this.SelectedToolDetailBox.Size = new System.Drawing.Size(320, 604);
            this.SelectedToolDetailBox.TabIndex = 6;
            this.SelectedToolDetailBox.TabStop = false;
            this.SelectedToolDetailBox.Text = "Tool Details";
            // 
            // FileImport
            // 
            this.FileImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FileImport.Location = new System.Drawing.Point(9, 575);
            this.FileImport.Name = "FileImport";
            this.FileImport.Size = new System.Drawing.Size(75, 23);
            this.FileImport.TabIndex = 26;
            this.FileImport.Text = "File Import";
            this.FileImport.UseVisualStyleBackColor = true;
            this.FileImport.Visible = false;
            // 
            // ToolDetailsGridView
            // 
            this.ToolDetailsGridView.AllowUserToAddRows = false;
            this.ToolDetailsGridView.AllowUserToDeleteRows = false;
            this.ToolDetailsGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ToolDetailsGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ToolDetailsGridView.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.ToolDetailsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ToolDetailsGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Label,
            this.Value});
            this.ToolDetailsGridView.Location = new System.Drawing.Point(9, 46);
            this.ToolDetailsGridView.Name = "ToolDetailsGridView";
            this.ToolDetailsGridView.ReadOnly = true;
            this.ToolDetailsGridView.RowHeadersVisible = false;
            this.ToolDetailsGridView.Size = new System.Drawing.Size(305, 358);
            this.ToolDetailsGridView.TabIndex = 25;
            // 
            // Label
            // 
            this.Label.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Label.HeaderText = "Name";
            this.Label.Name = "Label";
            this.Label.ReadOnly = true;
            this.Label.Width = 124;
            // 
            // Value
            // 
            this.Value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Value.HeaderText = "Value";
            this.Value.Name = "Value";
            this.Value.ReadOnly = true;
            // 
            // Tool2DGraphic
            // 
            this.Tool2DGraphic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Tool2DGraphic.BackColor = System.Drawing.SystemColors.Window;
            this.Tool2DGraphic.Location = new System.Drawing.Point(9, 410);
            this.Tool2DGraphic.Name = "Tool2DGraphic";
            this.Tool2DGraphic.Size = new System.Drawing.Size(305, 157);
            this.Tool2DGraphic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Tool2DGraphic.TabIndex = 24;
            this.Tool2DGraphic.TabStop = false;
            // 
            // ToolIDLabel
            // 
            this.ToolIDLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ToolIDLabel.AutoSize = true;
            this.ToolIDLabel.Location = new System.Drawing.Point(6, 22);
            this.ToolIDLabel.Name = "ToolIDLabel";
            this.ToolIDLabel.Size = new System.Drawing.Size(48, 13);
            this.ToolIDLabel.TabIndex = 23;
            this.ToolIDLabel.Text = "Tool ID: ";
            // 
            // ToolIdTextBox
            // 
            this.ToolIdTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ToolIdTextBox.Location = new System.Drawing.Point(60, 19);
            this.ToolIdTextBox.Name = "ToolIdTextBox";
            this.ToolIdTextBox.Size = new System.Drawing.Size(254, 20);
            this.ToolIdTextBox.TabIndex = 22;
            this.ToolIdTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ToolIdTextBoxKeyDown);
            // 
            // createTool
            // 
            this.createTool.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.createTool.Location = new System.Drawing.Point(171, 573);
            this.createTool.Name = "createTool";
            this.createTool.Size = new System.Drawing.Size(143, 25);
            this.createTool.TabIndex = 0;
            this.createTool.Text = "Import Tool";
            this.createTool.UseVisualStyleBackColor = true;
            this.createTool.Click += new System.EventHandler(this.createTool_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(296, 6);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ToolListGridView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.SelectedToolDetailBox);
            this.splitContainer1.Size = new System.Drawing.Size(770, 614);
            this.splitContainer1.SplitterDistance = 440;
            this.splitContainer1.TabIndex = 8;
            // 
            // textBoxNCProg
            // 
            this.textBoxNCProg.Location = new System.Drawing.Point(104, 73);
            this.textBoxNCProg.Name = "textBoxNCProg";
            this.textBoxNCProg.ReadOnly = true;
            this.textBoxNCProg.Size = new System.Drawing.Size(121, 20);
            this.textBoxNCProg.TabIndex = 14;
            // 
            // textBoxPartName
            // 
            this.textBoxPartName.Location = new System.Drawing.Point(104, 99);
            this.textBoxPartName.Name = "textBoxPartName";
            this.textBoxPartName.ReadOnly = true;
            this.textBoxPartName.Size = new System.Drawing.Size(121, 20);
            this.textBoxPartName.TabIndex = 15;
            // 
            // TDM2CAMToolDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1077, 628);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(600, 370);
            this.Name = "TDM2CAMToolDialog";
            this.Text = "TDM Tool Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TDM2CAMToolDialog_FormClosing);
            this.Load += new System.EventHandler(this.TDM2CAMToolDialog_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabMillDrill.ResumeLayout(false);
            this.tabTurn.ResumeLayout(false);
            this.tabImportToolList.ResumeLayout(false);
            this.tabImportToolList.PerformLayout();
            this.tabToolList.ResumeLayout(false);
            this.tabToolList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToolListGridView)).EndInit();
            this.SelectedToolDetailBox.ResumeLayout(false);
            this.SelectedToolDetailBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToolDetailsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tool2DGraphic)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Created in InitializeComponent for the image list and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Pages are removed at construction when a handler interface is missing, so page indexes
        /// here are not fixed.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabMillDrill;
        private System.Windows.Forms.Button btnRot16;
        private System.Windows.Forms.Button btnRot15;
        private System.Windows.Forms.Button btnRot14;
        private System.Windows.Forms.Button btnRot20;
        private System.Windows.Forms.Button btnRot19;
        private System.Windows.Forms.Button btnRot18;
        private System.Windows.Forms.Button btnRot17;
        private System.Windows.Forms.Button btnRot13;
        private System.Windows.Forms.Button btnRot11;
        private System.Windows.Forms.Button btnRot10;
        private System.Windows.Forms.Button btnRot9;
        private System.Windows.Forms.Button btnRot7;
        private System.Windows.Forms.Button btnRot6;
        private System.Windows.Forms.Button btnRot5;
        private System.Windows.Forms.Button btnRot8;
        private System.Windows.Forms.Button btnRot4;
        private System.Windows.Forms.Button btnRot3;
        private System.Windows.Forms.Button btnRot2;
        private System.Windows.Forms.Button btnRot1;
        private System.Windows.Forms.TabPage tabTurn;
        private System.Windows.Forms.TabPage tabToolList;
        private System.Windows.Forms.Button CreateToolList;
        private System.Windows.Forms.Label WorkpieceDescLabel;
        private System.Windows.Forms.Label NCProgramLabel;
        private System.Windows.Forms.Label ListIDLabel;
        private System.Windows.Forms.TextBox WorkpiecetextBox;
        private System.Windows.Forms.TextBox NCProgramtextBox;
        private System.Windows.Forms.TextBox ListIDtextBox;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Shared by all four tabs: column 0 is always _Id, and the other columns are rebuilt on
        /// every tab change.
        /// </summary>
        protected System.Windows.Forms.DataGridView ToolListGridView;
        private System.Windows.Forms.GroupBox SelectedToolDetailBox;
        /// <summary>
        /// Two columns only: label in cell 0 and value in cell 1, filled by UpdateToolDetails.
        /// </summary>
        private System.Windows.Forms.DataGridView ToolDetailsGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Label;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.PictureBox Tool2DGraphic;
        private System.Windows.Forms.Label ToolIDLabel;
        /// <summary>
        /// Editable only on the mill and turn tabs. Enter loads the typed ID, and other keys clear
        /// the current details.
        /// </summary>
        private System.Windows.Forms.TextBox ToolIdTextBox;
        private System.Windows.Forms.Button createTool;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnTurn12;
        private System.Windows.Forms.Button btnTurn11;
        private System.Windows.Forms.Button btnTurn16;
        private System.Windows.Forms.Button btnTurn15;
        private System.Windows.Forms.Button btnTurn14;
        private System.Windows.Forms.Button btnTurn13;
        private System.Windows.Forms.Button btnTurn10;
        private System.Windows.Forms.Button btnTurn9;
        private System.Windows.Forms.Button btnTurn8;
        private System.Windows.Forms.Button btnTurn7;
        private System.Windows.Forms.Button btnTurn6;
        private System.Windows.Forms.Button btnTurn5;
        private System.Windows.Forms.Button btnTurn4;
        private System.Windows.Forms.Button btnTurn3;
        private System.Windows.Forms.Button btnTurn2;
        private System.Windows.Forms.Button btnTurn1;
        private System.Windows.Forms.Button FileImport;
        private System.Windows.Forms.Button btnRot12;
        /// <summary>
        /// The only column the tab updates keep; sorting and imports read tool IDs from it by name.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn _Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn ToolNb;
        private System.Windows.Forms.DataGridViewTextBoxColumn ToolCutTime;
        private System.Windows.Forms.TabPage tabImportToolList;
        /// <summary>
        /// Holds only list IDs allowed by the machine filter. Its text changes load listed IDs at
        /// once, and Enter loads any typed ID.
        /// </summary>
        private System.Windows.Forms.ComboBox TLListComboBox;
        private System.Windows.Forms.Label WPLabel;
        private System.Windows.Forms.Label NCPrgLabel;
        private System.Windows.Forms.Label TlListLabel;
        /// <summary>
        /// First item is always empty and stands for no machine filter.
        /// </summary>
        private System.Windows.Forms.ComboBox TLListMachineFilterComboBox;
        private System.Windows.Forms.Label MachineLabel;
        /// <summary>
        /// Read-only; filled from the selected list's NCPROGRAM value.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxNCProg;
        /// <summary>
        /// Read-only; filled from the selected list's PARTNAME value.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxPartName;

    }

}
