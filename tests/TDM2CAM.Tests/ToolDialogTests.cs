/*
 * Exercises the tool dialog end to end against a fresh sample database. It covers the connection
 * and its log, class buttons and the tool grid on each tab, and tool details by selection or typed
 * id. It also covers importing selected tools into the document through XML, choosing cutting data
 * at import, and importing and exporting stored tool lists. Finally it covers host callbacks that
 * replace the document's own tool creation. Private controls and handlers are reached by name
 * through Get and Call, and messages are checked through the texts Answering returns. What an
 * export stored is confirmed by reloading the database XML written by NewDatabase.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CAMSystem;
using EvmeVan;
using NorvaRix;
using Xunit;
using static TDM2CAM.Tests.Harness;

namespace TDM2CAM.Tests
{
    public class ToolDialogTests
    {
        /// <summary>
        /// Changes the tab through the tab control, then pumps messages so the tab's selection
        /// handling has filled its controls before the test reads them.
        /// </summary>
        static void SelectTab(TDM2CAMToolDialog dialog, string sTab)
        {
            Get<TabControl>(dialog, "tabControl1").SelectedTab = Get<TabPage>(dialog, sTab);
            Application.DoEvents();
        }

        /// <summary>
        /// Opens the file with ReadWrite sharing, so a log still held open for writing can be read
        /// without a sharing violation.
        /// </summary>
        static string ReadShared(string sFile)
        {
            using (StreamReader reader = new StreamReader(new FileStream(sFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }

        [Fact]
        public void OpeningConnectsShowsTheDatabaseInTheTitleAndWritesTheLog()
        {
            // Runs pending finalizers before the test, so objects left by earlier tests release
            // what they hold first.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            string sIni = Path.Combine(NewDatabase(), "TDM2CAM.ini");

            TDM2CAMToolDialog dialog = ShowToolDialog(OpenPart());

            Assert.Equal("TDM Tool Manager  [localhost/TDMSAMPLE] tdmuser [2.1]", dialog.Text);
            // Other runs leave log files matching the same pattern, so it is enough that any one
            // of them names this ini file and records a successful connection.
            Assert.Contains(Directory.GetFiles(Path.GetTempPath(), "IXVANOR2CAMInterface*.log").Select(ReadShared),
                log => log.Contains("connecting to DB using " + sIni) && log.Contains("connection ok!"));
            dialog.Close();
        }

        [Fact]
        public void WithoutIniSettingTheIniBesideTheHostIsUsed()
        {
            NewDatabase();
            // An empty setting counts as no setting. The title still ending with the version shows
            // the connection succeeded through the ini beside the host.
            SetAppSettings("iniFilePathName", "");

            TDM2CAMToolDialog dialog = ShowToolDialog(OpenPart());

            Assert.EndsWith("[2.1]", dialog.Text);
            dialog.Close();
        }

        [Fact]
        public void FailedConnectionsAreReported()
        {
            string sDir = NewDatabase();
            string sMissing = Path.Combine(sDir, "missing.ini");
            SetAppSettings("iniFilePathName", sMissing);
            Exception failure = null;

            // The constructor must both show the message and throw with the same text. The
            // exception is recorded inside the answered action so both can be compared.
            List<string> texts = Answering(DialogResult.OK, () => failure = Record.Exception(() => new TDM2CAMToolDialog(OpenPart())));

            Assert.Equal(new[] { "Connection to TDM failed, please check " + sMissing }, texts);
            Assert.Equal(texts[0], failure.Message);

            string sIni = Path.Combine(sDir, "TDM2CAM.ini");
            // An ini naming a data file that does not exist must make ConntectToDB throw with the
            // ini path in its message. An ini with no data file entry at all only makes it return
            // false.
            File.WriteAllText(sIni, "DataFile=gone.xml\n");
            Assert.Equal("Error while connecting to IXVANOR!\nPlease check ini file (" + sIni + ")",
                Assert.Throws<Exception>(() => new EvmeVanity().ConntectToDB(sIni)).Message);
            File.WriteAllText(sIni, "UserId=tdmuser\n");
            Assert.False(new EvmeVanity().ConntectToDB(sIni));
        }

        [Fact]
        public void ClassButtonListsTheToolsOfTheClassAndItsFriendClasses()
        {
            NewDatabase();
            TDM2CAMToolDialog dialog = ShowToolDialog(OpenPart());
            // The dialog's private map from each class button to its CAM class name.
            Dictionary<Button, string> buttons = Get<Dictionary<Button, string>>(dialog, "_CAMClass_Button");

            ClassButton(dialog, "FinishingEndMill").PerformClick();

            // The mill/drill tab is expected to hold 20 class buttons, and none of them maps to
            // ThdMill.
            Assert.Equal(20, buttons.Keys.Count(b => b.Parent.Name == "tabMillDrill"));
            Assert.DoesNotContain("ThdMill", buttons.Values);
            DataGridView grid = ToolGrid(dialog);
            // The grid is expected to list the tools of the clicked class and its friend classes,
            // one row per tool.
            Assert.Equal(new[] { "T1001", "T1002" }, Column(grid, "_Id"));
            Assert.Equal(new[] { "10", "16" }, Column(grid, "DIAMETER"));
            Assert.Equal(new[] { "HC-K20", "HC-P25" }, Column(grid, "CUTGRADE"));
            dialog.Close();
        }

        [Fact]
        public void TurnTabListsTurningToolsWithItsColumns()
        {
            NewDatabase();
            TDM2CAMToolDialog dialog = ShowToolDialog(OpenPart());

            SelectTab(dialog, "tabTurn");
            ClassButton(dialog, "TurnExternal").PerformClick();

            DataGridView grid = ToolGrid(dialog);
            Assert.Equal(new[] { "T2001" }, Column(grid, "_Id"));
            Assert.Equal(new[] { "0.8" }, Column(grid, "RADIUS"));
            // The turning tab uses its own column set, with RADIUS present and DIAMETER absent.
            Assert.False(grid.Columns.Contains("DIAMETER"));
            dialog.Close();
        }

        [Fact]
        public void SelectedOrTypedToolShowsItsDetailsPictureAndClass()
        {
            NewDatabase();
            TDM2CAMToolDialog dialog = ShowToolDialog(OpenPart());
            ClassButton(dialog, "FinishingEndMill").PerformClick();

            SelectRows(ToolGrid(dialog), 0);

            Dictionary<string, string> details = Details(dialog);
            Assert.Equal("10", details["Diameter"]);
            Assert.Equal("HC-K20", details["CutGrade"]);
            // Storage and cutting-data fields are not part of the details shown for a selected
            // tool.
            Assert.False(details.ContainsKey("Storage place"));
            Assert.False(details.ContainsKey("Spindle speed"));
            Assert.NotNull(Get<PictureBox>(dialog, "Tool2DGraphic").Image);
            // The flat style marks the class button of the selected tool.
            Assert.Equal(FlatStyle.Flat, ClassButton(dialog, "FinishingEndMill").FlatStyle);

            TextBox idBox = Get<TextBox>(dialog, "ToolIdTextBox");
            idBox.Text = "T2002";
            // Return in the id box loads that single tool into the grid, shows its details and
            // marks its class button. T2002 is expected to have no picture.
            Call(dialog, "ToolIdTextBoxKeyDown", idBox, new KeyEventArgs(Keys.Return));
            Assert.Equal("Grooving insert 3mm", Details(dialog)["Name"]);
            Assert.Equal(new[] { "T2002" }, Column(ToolGrid(dialog), "_Id"));
            Assert.Equal(FlatStyle.Flat, ClassButton(dialog, "Groove").FlatStyle);
            Assert.Null(Get<PictureBox>(dialog, "Tool2DGraphic").Image);

            // A key other than Return must not load anything. The following Return with an unknown
            // id must report the load failure.
            Call(dialog, "ToolIdTextBoxKeyDown", idBox, new KeyEventArgs(Keys.T));
            idBox.Text = "T9999";
            Assert.Contains("Load TDM Tool T9999 failed!",
                Answering(DialogResult.OK, () => Call(dialog, "ToolIdTextBoxKeyDown", idBox, new KeyEventArgs(Keys.Return))));
            dialog.Close();
        }

        [Fact]
        public void ImportCreatesEverySelectedToolAndClosesTheDialog()
        {
            NewDatabase();
            CAMDocument document = OpenPart();
            TDM2CAMToolDialog dialog = ShowToolDialog(document);
            ClassButton(dialog, "FinishingEndMill").PerformClick();
            SelectRows(ToolGrid(dialog), 0, 1);

            Get<Button>(dialog, "createTool").PerformClick();

            // Both selected rows become tools. Creation order is not asserted, hence the sort.
            Assert.Equal(new[] { "T1001", "T1002" }, document.CreatedTools.Select(t => t.Id).OrderBy(id => id));
            CAMTool tool = document.CreatedTools.Single(t => t.Id == "T1001");
            Assert.Equal("FinishingEndMill", tool.CAMClass);
            Assert.Equal("Metric", tool.Parameters["units"]);
            Assert.Equal("10", tool.Parameters["diameter"]);
            // Without the import-time cutting-data option, no data set is chosen on the tool, yet
            // its XML still carries all three data sets.
            Assert.Empty(tool.SelectedSpeedsAndFeeds);
            // With no temp-directory callback set, the tool XML is written to the system temp
            // folder under the tool id.
            XDocument xml = XDocument.Load(Path.Combine(Path.GetTempPath(), "T1001.xml"));
            Assert.Equal(new[] { "3200", "4800", "2500" }, xml.Descendants("spindle_speed").Select(e => e.Value));
            Assert.True(dialog.IsDisposed || !dialog.Visible);
        }

        [Fact]
        public void InchToolsAreWrittenInEnglishUnits()
        {
            string sDir = NewDatabase();
            // Uses the interface directly: connect, set up the mapping, load the tool, then save.
            // The inch tool T1005 must be written with English units.
            EvmeVanity tdm = new EvmeVanity();
            tdm.ConntectToDB(Path.Combine(sDir, "TDM2CAM.ini"));
            tdm.InitializeMapping("CAM", "TDM");
            tdm.LoadTool("T1005");

            tdm.SaveToolAsXML(Path.Combine(sDir, "T1005.xml"), -1, "", "");

            Assert.Equal("English", XDocument.Load(Path.Combine(sDir, "T1005.xml")).Descendants("units").Single().Value);
        }

        [Fact]
        public void CuttingDataChosenAtImportIsMarkedAndWritten()
        {
            // With cutting data chosen at import, creating a tool opens the cutting-data dialog,
            // which the third argument of Answering drives.
            NewDatabase(feedsAndSpeedsAtImport: true);
            CAMDocument document = OpenPart();
            TDM2CAMToolDialog dialog = ShowToolDialog(document);
            ClassButton(dialog, "FinishingEndMill").PerformClick();
            SelectRows(ToolGrid(dialog), 0);
            int iRows = 0;

            Answering(DialogResult.OK, () => Get<Button>(dialog, "createTool").PerformClick(), techno =>
            {
                DataGridView grid = Get<DataGridView>(techno, "ToolTechnoDataGrid");
                iRows = grid.RowCount;
                // A click on row 1 picks the second data set. The following click on the header
                // row (index -1) must leave that choice as it is, so 4800 is applied.
                Call(techno, "ToolTechnoDataGrid_CellMouseClick", grid, new DataGridViewCellMouseEventArgs(0, 1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                Call(techno, "ToolTechnoDataGrid_CellMouseClick", grid, new DataGridViewCellMouseEventArgs(0, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                Get<Button>(techno, "ApplyButton").PerformClick();
            });

            Assert.Equal(3, iRows);
            Assert.Equal("4800", document.CreatedTools.Single().SelectedSpeedsAndFeeds["spindle_speed"]);
            // Exactly one data set is flagged as selected in the XML, and for the chosen row it
            // has Key 1 and TechIndex 2.
            XElement selected = XDocument.Load(Path.Combine(Path.GetTempPath(), "T1001.xml")).Descendants("FeedSpeedDataSet").Single(r => (string)r.Attribute("selected") == "true");
            Assert.Equal("1", (string)selected.Attribute("Key"));
            Assert.Equal("2", selected.Element("TechIndex").Value);
        }

        [Fact]
        public void StoredToolListIsFilteredShownAndImportedWithItsValues()
        {
            NewDatabase(feedsAndSpeedsAtImport: true);
            CAMDocument document = OpenPart();
            TDM2CAMToolDialog dialog = ShowToolDialog(document);
            SelectTab(dialog, "tabImportToolList");
            ComboBox machines = Get<ComboBox>(dialog, "TLListMachineFilterComboBox");
            ComboBox lists = Get<ComboBox>(dialog, "TLListComboBox");

            // The empty first entry means no machine filter. Choosing DMU50 narrows the lists to
            // TL100.
            Assert.Equal(new[] { "", "DMU50", "CTX500" }, machines.Items.Cast<string>());
            machines.SelectedIndex = 1;
            Assert.Equal(new[] { "TL100" }, lists.Items.Cast<string>());
            lists.SelectedIndex = 0;

            // Choosing a list fills the NC program and part name from it, and lists its tools with
            // their TechIndex.
            Assert.Equal("O1000", Get<TextBox>(dialog, "textBoxNCProg").Text);
            Assert.Equal("Bracket", Get<TextBox>(dialog, "textBoxPartName").Text);
            DataGridView grid = ToolGrid(dialog);
            Assert.Equal(new[] { "T1001", "T1003" }, Column(grid, "_Id"));
            Assert.Equal(new[] { "2", "1" }, Column(grid, "TechIndex"));
            SelectRows(grid, 0);
            // Values stored in the list override the database tool, so the diameter is 9.98
            // instead of 10. TechIndex 2 selects the second data set, so the import carries
            // spindle speed 4800.
            Assert.Equal("9.98", Details(dialog)["Diameter"]);

            Get<Button>(dialog, "createTool").PerformClick();

            CAMTool tool = document.CreatedTools.Single();
            Assert.Equal("9.98", tool.Parameters["diameter"]);
            Assert.Equal("4800", tool.SelectedSpeedsAndFeeds["spindle_speed"]);
        }

        [Fact]
        public void UnknownToolListIsReported()
        {
            NewDatabase();
            TDM2CAMToolDialog dialog = ShowToolDialog(OpenPart());
            SelectTab(dialog, "tabImportToolList");
            ComboBox lists = Get<ComboBox>(dialog, "TLListComboBox");

            List<string> texts = Answering(DialogResult.OK, () =>
            {
                // Changing the selection and typing partial text must raise no message. Only
                // Return with the unknown id TL999 must, giving exactly one text.
                lists.SelectedIndex = 0;
                Get<ComboBox>(dialog, "TLListMachineFilterComboBox").SelectedIndex = 2;
                lists.Text = "TL";
                lists.Text = "TL999";
                Call(dialog, "TLListComboBox_KeyDown", lists, new KeyEventArgs(Keys.Return));
            });

            Assert.Equal(new[] { "Load TDM Tool List TL999 failed!" }, texts);
            dialog.Close();
        }

        [Fact]
        public void ExportedToolListIsStoredAndShownOnTheImportTab()
        {
            NewDatabase();
            TDM2CAMToolDialog dialog = ShowToolDialog(OpenPart());
            SelectTab(dialog, "tabToolList");
            DataGridView grid = ToolGrid(dialog);
            // The export tab lists the document's tools in the document's order, with cut times
            // and diameters.
            Assert.Equal(new[] { "T1001", "T1003", "T1002" }, Column(grid, "_Id"));
            Assert.Equal(new[] { "12.5", "0.75", "4.2" }, Column(grid, "ToolCutTime"));
            Assert.Equal(new[] { "10", "8.5", "16" }, Column(grid, "DIAMETER"));

            List<string> texts = Answering(DialogResult.OK, () => Get<Button>(dialog, "CreateToolList").PerformClick());

            Assert.Equal(new[] { "Transfer List O3000 successful" }, texts);
            SelectTab(dialog, "tabImportToolList");
            Get<ComboBox>(dialog, "TLListComboBox").Text = "O3000";
            // The export numbered the tools in grid order (T1001=1, T1003=2, T1002=3). The import
            // tab shows the stored list O3000 sorted by id.
            Assert.Equal(new[] { "T1001=1", "T1002=3", "T1003=2" }, Column(grid, "_Id").Zip(Column(grid, "TOOLNUMBER"), (id, nb) => id + "=" + nb));
            dialog.Close();
        }

        [Fact]
        public void ExportAsksBeforeReplacingAListAndWarnsOfLongCutTimes()
        {
            string sData = Path.Combine(NewDatabase(), "TDM.xml");
            TDM2CAMToolDialog dialog = ShowToolDialog(OpenPart());
            SelectTab(dialog, "tabToolList");
            Get<TextBox>(dialog, "ListIDtextBox").Text = "TL100";
            Button transfer = Get<Button>(dialog, "CreateToolList");

            // Answering Cancel to the replace question must leave TL100 untouched.
            Assert.Equal(new[] { "List TL100 already exists!\nDelete all tool positions first?" },
                Answering(DialogResult.Cancel, () => transfer.PerformClick()));
            // A cut time above 99999.99 on the second row must trigger a warning naming T1003, and
            // answering No stops the export.
            ToolGrid(dialog).Rows[1].Cells["ToolCutTime"].Value = "100000.0";
            Assert.Equal(new[] { "Cuttime exeeds max value (99999.99) for 1 Tools\nTool IDs:  T1003 \nContinue?" },
                Answering(DialogResult.No, () => transfer.PerformClick()));

            // After both refusals the stored list still has its original two positions.
            Assert.Equal(2, XDocument.Load(sData).Descendants("list").First().Elements("position").Count());

            ToolGrid(dialog).Rows[1].Cells["ToolCutTime"].Value = "0.75";
            // With the cut time back in range and the prompts answered OK, the list is rewritten
            // with the three tools in grid order and no stored values.
            Answering(DialogResult.OK, () => transfer.PerformClick());
            XElement list = XDocument.Load(sData).Descendants("list").First();
            Assert.Equal(new[] { "T1001", "T1003", "T1002" }, list.Elements("position").Select(p => (string)p.Attribute("tool")));
            Assert.Empty(list.Descendants("value"));
            dialog.Close();
        }

        [Fact]
        public void DialogRemembersItsSizeAndPosition()
        {
            NewDatabase();
            TDM2CAMToolDialog dialog = ShowToolDialog(OpenPart());
            dialog.Size = new Size(900, 500);
            dialog.Location = new Point(40, 30);
            dialog.Close();

            dialog = ShowToolDialog(OpenPart());

            Assert.Equal(new Size(900, 500), dialog.Size);
            Assert.Equal(new Point(40, 30), dialog.Location);
            dialog.Close();
        }

        [Fact]
        public void HostCallbacksReplaceTheCAMSide()
        {
            // A closeAfterImport setting of 0 keeps the dialog open after import, so the same
            // instance is reused below.
            NewDatabase(closeAfterImport: "0");
            CAMDocument document = OpenPart();
            TDM2CAMToolDialog dialog = ShowToolDialog(document);
            string sTempDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            string sCreated = "";
            // Once set, this callback receives the tool id, a CAD id, the XML path and a solid
            // directory, and creates the tool in place of the document.
            dialog.CreateCAMTool = (id, cadId, xml, solidDir) => { sCreated = id + " " + cadId + " " + xml; return true; };
            dialog.GetTempDirectory = () => sTempDir;
            dialog.GetNCProgramName = () => "P-CALLBACK";
            ClassButton(dialog, "FinishingEndMill").PerformClick();
            SelectRows(ToolGrid(dialog), 0);

            Get<Button>(dialog, "createTool").PerformClick();
            SelectTab(dialog, "tabToolList");

            // The XML lands in the callback's temp directory, the CAD id is the tool id prefixed
            // with C-, and the document itself creates no tool.
            Assert.Equal("T1001 C-T1001 " + Path.Combine(sTempDir, "T1001.xml"), sCreated);
            Assert.True(File.Exists(Path.Combine(sTempDir, "T1001.xml")));
            Assert.Empty(document.CreatedTools);
            // The NC program name on the export tab comes from GetNCProgramName.
            Assert.Equal("P-CALLBACK", Get<TextBox>(dialog, "NCProgramtextBox").Text);

            // When the next import runs, a throwing temp-directory callback must be reported by
            // name along with its exception message.
            dialog.GetTempDirectory = () => { throw new InvalidOperationException("no folder"); };
            SelectTab(dialog, "tabMillDrill");
            ClassButton(dialog, "FinishingEndMill").PerformClick();
            SelectRows(ToolGrid(dialog), 0);
            Assert.Contains("invoke GetTempDirectory failed! Message: no folder",
                Answering(DialogResult.OK, () => Get<Button>(dialog, "createTool").PerformClick()));
            dialog.Close();
        }
    }
}
