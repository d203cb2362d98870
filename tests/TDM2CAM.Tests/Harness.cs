/*
 * Test helpers that drive the real dialogs in-process. Each test gets its own copy of the sample
 * ini, data file and image, and the dialogs' exe configuration is rewritten to point at it, so
 * writes to the data file stay apart between tests. Private fields and methods of the dialogs are
 * reached by reflection. Modal dialogs are answered by a Windows Forms timer that fires while the
 * code under test runs its own message loop. Because the configuration file and that timer are
 * shared process state, the assembly turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CAMSystem;
using NorvaRix;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TDM2CAM.Tests
{
    /// <summary>
    /// Runs the dialogs as the host does, on a fresh copy of the sample data, and answers the
    /// message boxes and dialogs they open.
    /// </summary>
    static class Harness
    {
        public static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Copies the sample data to a new folder, points iniFilePathName at its ini and sets the
        /// dialogs' settings to those shipped; gives the folder.
        /// </summary>
        public static string NewDatabase(bool feedsAndSpeedsAtImport = false, string closeAfterImport = "1")
        {
            // A GUID in the folder name keeps each call's copy apart; the folder is not deleted
            // here.
            string sDir = Path.Combine(Path.GetTempPath(), "TDM2CAMTest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(sDir, "images"));
            foreach (string sFile in new[] { "TDM2CAM.ini", "TDM.xml", Path.Combine("images", "T1001.png") })
                File.Copy(Path.Combine(BaseDir, sFile), Path.Combine(sDir, sFile));

            // Writes into the dialog assembly's exe configuration, which the dialogs read, not the
            // test runner's.
            SetAppSettings("iniFilePathName", Path.Combine(sDir, "TDM2CAM.ini"),
                "showFeedsAndSpeedsDialogInToolCreationDialog", feedsAndSpeedsAtImport ? "true" : "false",
                "CloseDialogAfterImport", closeAfterImport);
            return sDir;
        }

        public static void SetAppSettings(params string[] keysAndValues)
        {
            // Settings[key] gives null for a key not already in the file, so each key passed must
            // exist in the shipped configuration, or this throws NullReferenceException. Pairs are
            // read two at a time, so an odd count throws IndexOutOfRangeException.
            Configuration config = ConfigurationManager.OpenExeConfiguration(typeof(TDM2CAMToolDialog).Assembly.Location);
            for (int i = 0; i < keysAndValues.Length; i += 2)
                config.AppSettings.Settings[keysAndValues[i]].Value = keysAndValues[i + 1];
            config.Save();
        }

        public static CAMDocument OpenPart()
        {
            return new CAMDocument(Path.Combine(BaseDir, "Sample.part.xml"));
        }

        public static T Get<T>(object owner, string sName)
        {
            // A wrong field name makes GetField return null and this throw NullReferenceException.
            return (T)owner.GetType().GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public static object Call(object owner, string sName, params object[] args)
        {
            // Finds both public and non-public instance methods; a name with overloads throws
            // AmbiguousMatchException.
            return owner.GetType().GetMethod(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        /// <summary>
        /// Runs action; every message box it opens is answered with answer (or its only button)
        /// and its text kept, every other dialog is handed to onDialog. Gives the texts.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action action, Action<Form> onDialog = null)
        {
            List<string> texts = new List<string>();
            HashSet<Form> handled = new HashSet<Form>();
            // A Windows Forms timer ticks on the UI thread only while a message loop runs, such as
            // the one of a modal dialog or message box that action opens.
            Timer timer = new Timer { Interval = 50 };
            Exception failure = null;
            timer.Tick += (s, e) =>
            {
                // handled.Add succeeds only the first time a form is seen, so each dialog is
                // answered once even if it stays open across later ticks. ToList copies the forms
                // because answering closes them and changes OpenForms.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && handled.Add(f)).ToList())
                {
                    try
                    {
                        // Message boxes are recognised by type name, and their text and buttons
                        // are read from private fields. Any other modal form goes to onDialog,
                        // which throws when none was given; that failure closes the form.
                        if (form.GetType().Name != "MessageBoxForm")
                        {
                            onDialog(form);
                            continue;
                        }
                        texts.Add(Get<string>(form, "msgbox_text"));
                        // Clicks the button whose text, without the "&" mnemonic, equals the
                        // DialogResult name, such as "&Yes" for Yes; if none matches, the first
                        // button is clicked.
                        Button[] buttons = Get<Button[]>(form, "buttons").Where(b => b != null).ToArray();
                        (buttons.FirstOrDefault(b => b.Text.Replace("&", "") == answer.ToString()) ?? buttons[0]).PerformClick();
                    }
                    catch (Exception ex)
                    {
                        // Only the first failure is kept. Closing the form lets action return
                        // instead of waiting on a dialog no one answers.
                        failure = failure ?? ex;
                        form.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Stopped in finally, so a throwing action doesn't leave the timer firing into
                // later tests.
                timer.Stop();
                timer.Dispose();
            }
            // Failures from the tick surface only after action returns, wrapped with the first one
            // as the inner exception.
            if (failure != null)
                throw new Exception("Answering a dialog failed", failure);
            return texts;
        }

        public static TDM2CAMToolDialog ShowToolDialog(CAMDocument document)
        {
            TDM2CAMToolDialog dialog = new TDM2CAMToolDialog(document);
            // Show rather than ShowDialog returns at once, leaving the test in control; DoEvents
            // processes the form's pending messages.
            dialog.Show();
            Application.DoEvents();
            return dialog;
        }

        public static Button ClassButton(TDM2CAMToolDialog dialog, string sCAMClass)
        {
            // The dialog maps each class button to its CAM class; First throws when no button has
            // that class.
            return Get<Dictionary<Button, string>>(dialog, "_CAMClass_Button").First(kv => kv.Value == sCAMClass).Key;
        }

        public static DataGridView ToolGrid(TDM2CAMToolDialog dialog)
        {
            return Get<DataGridView>(dialog, "ToolListGridView");
        }

        public static List<string> Column(DataGridView grid, string sColumn)
        {
            // Convert.ToString turns null cells into empty strings; the list follows the grid's
            // row order.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[sColumn].Value)).ToList();
        }

        /// <summary>
        /// The (name, value) rows of the tool details grid.
        /// </summary>
        public static Dictionary<string, string> Details(TDM2CAMToolDialog dialog)
        {
            // ToDictionary throws when a name repeats in the first column.
            return Get<DataGridView>(dialog, "ToolDetailsGridView").Rows.Cast<DataGridViewRow>()
                .ToDictionary(r => (string)r.Cells[0].Value, r => (string)r.Cells[1].Value);
        }

        public static void SelectRows(DataGridView grid, params int[] rows)
        {
            // Setting CurrentCell first makes rows[0] the current row, then each given row is
            // selected; an empty rows array throws IndexOutOfRangeException.
            grid.CurrentCell = grid.Rows[rows[0]].Cells[0];
            foreach (int iRow in rows)
                grid.Rows[iRow].Selected = true;
            Application.DoEvents();
        }
    }
}
