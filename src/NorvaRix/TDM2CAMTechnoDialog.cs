/*
 * Shows the feeds-and-speeds table of the current CAM operation's tool, read through EvmeVanity,
 * and writes the chosen row back to the operation. The constructor creates the CAM utility, loads
 * the exe configuration and, when no EvmeVanity is passed in, builds one, connects it to the
 * database named by an ini file and initializes its mapping. On Load, updateDialogData reads the
 * part materials, loads the tool, builds the grid columns from the tool's CAM class and fills the
 * rows. A click records the row's Key; a double click or Ok applies that row and closes. The
 * window's size and position are kept in Settings between openings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TDM2CAMDialogInterface;
using TDM2CAMUtil;
using NorvaRix.Properties;
using EvmeVan;
using NorvaRixInterface;

namespace NorvaRix
{
    public partial class TDM2CAMTechnoDialog : Form
    {
        /// <summary>
        /// Supplied by the caller or created and connected in the constructor; it holds the loaded
        /// tool that the table, details and parameters are read from.
        /// </summary>
        private EvmeVanity _TDM2CAMUtil;
        private CAMUtility _CAMUtility;
        private System.Configuration.Configuration _config;
        /// <summary>
        /// The same object as _CAMUtility, seen through the interface; here it is only used to pass
        /// on the configuration.
        /// </summary>
        private ITDM2CAMAccess _ICAMAccess;
        /// <summary>
        /// Column 0 is the int "Key"; every other column is a string column rebuilt on each
        /// updateDialogData.
        /// </summary>
        private DataTable _FeedsSpeedsTable;

        /// <summary>
        /// When GetPartMaterial1 is set, these delegates replace the CAM utility as the source of
        /// part materials; 2 and 3 are only read when 1 is set.
        /// </summary>
        public Func<string> GetPartMaterial1 { get; set; }
        public Func<string> GetPartMaterial2 { get; set; }
        public Func<string> GetPartMaterial3 { get; set; }

        /// <summary>
        /// All constructors chain to the two-argument one, passing null for what they lack.
        /// </summary>
        public TDM2CAMTechnoDialog() :
            this(null, null)
        {
        }

        public TDM2CAMTechnoDialog(object iCAMObject) :
            this(null, iCAMObject)
        {
        }

        public TDM2CAMTechnoDialog(EvmeVanity tdm2CAMUtil)
            : this(tdm2CAMUtil, null)
        {

        }

        public TDM2CAMTechnoDialog(EvmeVanity tdm2CAMUtil, object iCAMObject)
        {
            _SelectedFeedSpeedIndex = -1;
            try
            {
                InitializeComponent();
                try
                {
                    _CAMUtility = new CAMUtility();
                    _ICAMAccess = _CAMUtility;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    // Without the CAM utility the dialog can't work, so construction fails.
                    throw;
                }
                // Without a CAM object the utility is left as its constructor made it.
                if (iCAMObject != null)
                {
                    _CAMUtility.SetCAMObject(ref iCAMObject);
                }
                // A failure here only shows a message: _config stays null, GetAppSetting then
                // returns empty and the ini falls back to the program directory.
                try
                {
                    // Get the application configuration file.
                    _config =
                        ConfigurationManager.OpenExeConfiguration(
                        this.GetType().Assembly.Location);
                    _ICAMAccess.SetConfiguration(ref _config);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                _TDM2CAMUtil = tdm2CAMUtil;
                if (_TDM2CAMUtil == null)
                {
                    _TDM2CAMUtil = new EvmeVanity();
                    Cursor.Current = Cursors.WaitCursor;

                    string pszIni = "TDM2CAM.ini";
                    // An absent or empty "iniFilePathName" setting yields string.Empty, so the ini
                    // becomes TDM2CAM.ini beside the application's base directory.
                    pszIni = GetAppSetting(_config, "iniFilePathName");
                    if (pszIni == string.Empty)
                        pszIni = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TDM2CAM.ini");
                    // Only used in the debug text; the mapping is initialized with the two names
                    // the CAM utility returns.
                    string szCAMModuleName = "MTCAM";
                    string szModuleName = "";
                    string szModule = "";
                    _CAMUtility.GetModuleName(ref szModuleName, ref szModule);
                    _TDM2CAMUtil.DebugWrite("connecting to DB using " + pszIni);
                    if (_TDM2CAMUtil.ConntectToDB(pszIni))
                    {
                        _TDM2CAMUtil.DebugWrite("--- connection ok");
                        _TDM2CAMUtil.DebugWrite("initializing Mapping with " + szCAMModuleName + " / " + szModuleName + " / " + szModule);
                        // A failed mapping is only logged; construction goes on.
                        if (_TDM2CAMUtil.InitializeMapping(szModuleName, szModule))
                        {
                            _TDM2CAMUtil.DebugWrite("--- initializing Mapping ok");
                        }
                        else
                        {
                            _TDM2CAMUtil.DebugWrite("--- initializing Mapping failed");
                        }
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        _TDM2CAMUtil.DebugWrite("--- connection not ok");
                        // Caught by the outer handler, which resets the cursor, shows the message
                        // and rethrows, so the caller gets no dialog.
                        throw new Exception("Connection to TDM failed, please check " + pszIni);

                    }
                }
                // Only the Key column is made here; the feed and speed columns depend on the tool
                // and are added when the data are loaded.
                _FeedsSpeedsTable = new DataTable();
                _FeedsSpeedsTable.Columns.Add("Key", typeof(int));
               
            
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(ex.Message, "initialize DB failed");
                throw ex;
            }
            Cursor.Current = Cursors.Default;
            

        }


        #region data
        private string _szPartMaterial = "";
        private string _szPartMaterial2 = "";
        private string _szPartMaterial3 = "";
        private string _szToolID = "";
        private string _ToolMat = "";
        private int _SelectedFeedSpeedIndex = -1;
        /// <summary>
        /// Returns -1 until a row is chosen or the loaded table has rows.
        /// </summary>
        public int getSelectedIndex() { return _SelectedFeedSpeedIndex; }
        #endregion

        #region Arbeitsbereich

        /// <summary>
        /// Returns 0 when the tool is available and 1 when the operation's tool is not found; a
        /// failing delegate shows a message and leaves its field with its former value. When
        /// cutting data are chosen in the tool creation dialog, no tool is loaded here and the one
        /// already loaded is used.
        /// </summary>
        private int GetDataFromPartAndTool()
        {
            if (GetPartMaterial1 != null)
            {
                try
                {
                    _szPartMaterial = GetPartMaterial1();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("invoke GetPartMaterial1 failed! Message: " + ex.Message);
                }
                if (GetPartMaterial2 != null)
                {
                    try
                    {
                        _szPartMaterial2 = GetPartMaterial2();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("invoke GetPartMaterial2 failed! Message: " + ex.Message);
                    }
                }
                if (GetPartMaterial3 != null)
                {
                    try
                    {
                        _szPartMaterial3 = GetPartMaterial3();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("invoke GetPartMaterial3 failed! Message: " + ex.Message);
                    }
                }
            }
            else
            if (_CAMUtility != null)
                _CAMUtility.GetPartMaterial(ref _szPartMaterial, ref _szPartMaterial2, ref _szPartMaterial3);

            if (_CAMUtility.showFeedsAndSpeedsDialogInToolCreationDialog() == false) {
		        // get tool ...
		        string szTool = "";
		        _CAMUtility.GetToolFromOperation(ref szTool);
		        if (_TDM2CAMUtil.LoadTool(szTool) == false)
		        {
			        MessageBox.Show("Tool " + szTool + " not found in TDM");
			        return 1;
		        }
	        }
	        // Each entry is a tool material; the first entry's third item is shown, and with no
	        // entries the label reads "unknown".
	        List<Tuple<string, string, string>> lstToolMat = new List<Tuple<string, string, string>>();
	        short iToolClassType =0;
	        string sDestClassID="", sDestClassGroupId="";
	        _TDM2CAMUtil.GetToolDetails("","",ref lstToolMat, ref iToolClassType, ref sDestClassID, ref sDestClassGroupId, "CutGrade");
	        if (lstToolMat.Count > 0)
	        {
                _ToolMat = lstToolMat[0].Item3;  // use friendly name here
	        } 
	        else 
	        {
                _ToolMat = "unknown";
	        }
	
	        _szToolID = _TDM2CAMUtil.GetItemID();
	            
	        return 0;
        }
        
        /// <summary>
        /// Clears the rows and drops every column after Key, so reloading never leaves the previous
        /// tool's columns. Always returns 0.
        /// </summary>
        private int updateDialogData()
        {
	        _FeedsSpeedsTable.Clear();
            while (_FeedsSpeedsTable.Columns.Count > 1)
                _FeedsSpeedsTable.Columns.RemoveAt(1);

	        // This must run before GetLoadedCAMClass, because it loads the tool whose class is
	        // read. Without the operation's tool the grid stays empty.
	        bool bToolFound = GetDataFromPartAndTool() == 0;

            // The column names come from the CAM class of the tool loaded by
            // GetDataFromPartAndTool.
            List<string> ftVec = new List<string>();
            string szCAMClass = "";
            string szCAMClassname = "";
            _TDM2CAMUtil.GetLoadedCAMClass(ref szCAMClass, ref szCAMClassname);
            
            _CAMUtility.GetFeedAndSpeedColumns(szCAMClass,szCAMClassname,ref ftVec);
            foreach (string item in ftVec)
            {
                _FeedsSpeedsTable.Columns.Add(item, typeof(string));
            }

            ToolMaterial.Text = _ToolMat;
            ToolID.Text = _szToolID;
            PartMaterial.Text = _szPartMaterial;
            PartMaterial2.Text = _szPartMaterial2;
            PartMaterial3.Text = _szPartMaterial3;
            // Rows are only read when a tool was found; otherwise the grid shows the columns with
            // no rows.
            if (bToolFound)
                _TDM2CAMUtil.GetToolTechnoTable(ref _FeedsSpeedsTable);
            // Bound only now: Mono's grid shows no column added to a table after binding.
            ToolTechnoDataGrid.DataSource = _FeedsSpeedsTable;
            // The first row is preselected so Ok without a click still applies a row; an empty
            // table leaves the choice as it was.
            if (_FeedsSpeedsTable.Rows.Count > 0)
            {
                _SelectedFeedSpeedIndex = 0;
            }
            
            return 0;
        }
        #endregion

        #region "events"

        private void ToolTechnoDataGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            int iRow = e.RowIndex;
            // A header (row -1) applies nothing.
            if (iRow < 0)
                return;
            // The Key cell is converted to int and used as the choice, then applied before the
            // dialog closes.
            _SelectedFeedSpeedIndex = Convert.ToInt32(ToolTechnoDataGrid.Rows[iRow].Cells["Key"].Value);
            ApplySelectedFeedsAndSpeeds();
            this.Close();
        }

        private void ToolTechnoDataGrid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int iRow = e.RowIndex;
            // The row's Key, not its place, so a sorted grid selects the row clicked; a header
            // click keeps the choice.
            if (iRow >= 0)
                _SelectedFeedSpeedIndex = Convert.ToInt32(ToolTechnoDataGrid.Rows[iRow].Cells["Key"].Value);
        }

        /// <summary>
        /// Also reached by Enter, as this button is the form's AcceptButton.
        /// </summary>
        private void ApplyButton_Click(object sender, EventArgs e)
        {
            ApplySelectedFeedsAndSpeeds();
            this.Close();
        }

        /// <summary>
        /// Reads the parameters of the SANDF mapping category for the chosen Key from the loaded
        /// tool and passes the name/value pairs to the CAM operation.
        /// </summary>
        void ApplySelectedFeedsAndSpeeds()
        {
	        // Only set when the cutting data were not chosen at import.
            if (_CAMUtility.showFeedsAndSpeedsDialogInToolCreationDialog() == false) { 
                // The chosen row's feeds and speeds are read from the loaded tool.
                List<KeyValuePair<string,string>> ftpPairVector = new List<KeyValuePair<string,string>>();
                _TDM2CAMUtil.GetToolParameter(ref ftpPairVector, (int)eMappingCategory.SANDF, _SelectedFeedSpeedIndex);
                _CAMUtility.ApplyFeedsAndSpeedsToCAMOperation(ftpPairVector);
            }
        }
        #endregion

        #region "helpers"

        /// <summary>
        /// Returns string.Empty for a null configuration, a missing key or an empty value, so
        /// callers only need to test for string.Empty.
        /// </summary>
        public string GetAppSetting(System.Configuration.Configuration config, string key)
        {
            if (config == null)
                return string.Empty;
            KeyValueConfigurationElement element = config.AppSettings.Settings[key];
            
            if (element != null)
            {
                string value = element.Value;
                if (!string.IsNullOrEmpty(value))
                    return value;
            }
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// Only a normal window is saved, so a maximized or minimized size never becomes the stored
        /// size.
        /// </summary>
        private void TDM2CAMTechnoDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            //save position and size
            if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.TechnoDialogSize = Size;
                Settings.Default.TechnoDialogPosition = Location;
                Settings.Default.Save();

            }

        }

        /// <summary>
        /// Loads the data first, then restores the bounds. A stored size with zero width or height
        /// counts as never saved; a stored position is also skipped when either coordinate is zero,
        /// so a saved (0, 120) leaves the designer's location in place.
        /// </summary>
        private void TDM2CAMTechnoDialog_Load(object sender, EventArgs e)
        {
            updateDialogData();

            //restore position and size
            if (Settings.Default.TechnoDialogSize.Width != 0
            && Settings.Default.TechnoDialogSize.Height != 0)
            {
                Size = Settings.Default.TechnoDialogSize;
            }
            if (Settings.Default.TechnoDialogPosition.X != 0
            && Settings.Default.TechnoDialogPosition.Y != 0)
            {
                Location = Settings.Default.TechnoDialogPosition;
            }

        }


     
    }
    
}
