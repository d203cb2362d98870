/*
 * Drives the cutting-data dialog against a fresh sample database and an opened part. The tests
 * check the labels and grid it fills, and that double-clicking a row copies that row's speeds and
 * feeds into the document's operation and closes the dialog. They also check that a missing
 * operation tool gives one message, that size and location carry over to the next instance, and
 * that host callbacks supply the part materials. Each test calls NewDatabase before OpenPart.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CAMSystem;
using NorvaRix;
using Xunit;
using static TDM2CAM.Tests.Harness;

namespace TDM2CAM.Tests
{
    public class TechnoDialogTests
    {
        /// <summary>
        /// Shows the dialog without blocking and pumps the message queue once, so the work done
        /// while showing has run before the caller reads any control.
        /// </summary>
        static TDM2CAMTechnoDialog ShowTechnoDialog(CAMDocument document)
        {
            TDM2CAMTechnoDialog dialog = new TDM2CAMTechnoDialog(document);
            dialog.Show();
            Application.DoEvents();
            return dialog;
        }

        [Fact]
        public void ChosenCuttingDataIsAppliedToTheOperation()
        {
            NewDatabase();
            CAMDocument document = OpenPart();
            TDM2CAMTechnoDialog dialog = ShowTechnoDialog(document);
            DataGridView grid = Get<DataGridView>(dialog, "ToolTechnoDataGrid");

            Assert.Equal("C45", Get<Label>(dialog, "PartMaterial").Text);
            Assert.Equal("AlZnMgCu1.5", Get<Label>(dialog, "PartMaterial3").Text);
            Assert.Equal("T1001", Get<Label>(dialog, "ToolID").Text);
            Assert.Equal("HC-K20", Get<Label>(dialog, "ToolMaterial").Text);
            Assert.Equal(3, grid.RowCount);
            // In the initial order the 2500 data set is row 2. After the ascending sort below
            // (2500, 3200, 4800) it is row 0, the row the double click targets.
            Assert.Equal("2500", grid.Rows[2].Cells["spindle_speed"].Value);

            grid.Sort(grid.Columns["spindle_speed"], ListSortDirection.Ascending);
            // The handler is called directly with row 0 of the sorted view. The expected result
            // shows it takes the row displayed at that index, not the row's original position.
            Call(dialog, "ToolTechnoDataGrid_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, 0));

            Assert.Equal(new[] { Pair("spindle_speed", "2500"), Pair("feedrate", "400"), Pair("cutting_speed", "80") }, document.OperationSpeedsAndFeeds);
            // Being disposed or being hidden both count as closed.
            Assert.True(dialog.IsDisposed || !dialog.Visible);
        }

        static KeyValuePair<string, string> Pair(string sKey, string sValue)
        {
            return new KeyValuePair<string, string>(sKey, sValue);
        }

        [Fact]
        public void OperationToolMissingInTheDatabaseIsReported()
        {
            NewDatabase();
            CAMDocument document = OpenPart();
            // The sample database has no tool with this id, so opening the dialog must report it
            // in exactly one message.
            document.OperationToolId = "T9999";

            List<string> texts = Answering(DialogResult.OK, () => ShowTechnoDialog(document).Close());

            Assert.Equal(new[] { "Tool T9999 not found in TDM" }, texts);
        }

        [Fact]
        public void DialogRemembersItsSizeAndPosition()
        {
            NewDatabase();
            TDM2CAMTechnoDialog dialog = ShowTechnoDialog(OpenPart());
            dialog.Size = new Size(700, 320);
            dialog.Location = new Point(60, 50);
            dialog.Close();

            // A new instance must take the size and location stored when the first one closed.
            dialog = ShowTechnoDialog(OpenPart());

            Assert.Equal(new Size(700, 320), dialog.Size);
            Assert.Equal(new Point(60, 50), dialog.Location);
            dialog.Close();
        }

        [Fact]
        public void HostCallbacksGiveThePartMaterials()
        {
            NewDatabase();
            TDM2CAMTechnoDialog dialog = new TDM2CAMTechnoDialog(OpenPart());
            dialog.GetPartMaterial1 = () => "M1";
            // The second callback throws, so the test can check that its failure is reported while
            // the other two labels are still filled.
            dialog.GetPartMaterial2 = () => { throw new System.InvalidOperationException("no material"); };
            dialog.GetPartMaterial3 = () => "M3";

            // The dialog is shown inside Answering so the message raised while showing is
            // captured.
            List<string> texts = Answering(DialogResult.OK, () => { dialog.Show(); Application.DoEvents(); });

            Assert.Equal(new[] { "invoke GetPartMaterial2 failed! Message: no material" }, texts);
            Assert.Equal("M1", Get<Label>(dialog, "PartMaterial").Text);
            // The label of the failed callback stays empty.
            Assert.Equal("", Get<Label>(dialog, "PartMaterial2").Text);
            Assert.Equal("M3", Get<Label>(dialog, "PartMaterial3").Text);
            dialog.Close();
        }
    }
}
