/*
 * Runs the host side of the example. It builds a CAMDocument from the part file named by the first
 * argument and runs one dialog modally on it: the speeds-and-feeds dialog for "speeds", else the
 * tool dialog. Afterwards it prints each tool the dialog created in the document and any speeds
 * and feeds applied to the operation. Exit code 2 means no arguments, 1 means the dialog threw,
 * and 0 otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CAMSystem;
using NorvaRix;

namespace TDM2CAMHost
{
    /// <summary>
    /// The host's part of the plug-in: opens the part in the CAM system stand-in, shows a dialog
    /// with it, and prints what the CAM system received.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: TDM2CAMHost.exe PARTFILE [speeds]");
                return 2;
            }

            CAMDocument document = new CAMDocument(args[0]);
            try
            {
                // Only an exact lowercase "speeds" picks the speeds-and-feeds dialog.
                // Application.Run returns when the form closes, so the printing below sees what
                // the dialog left in the document.
                if (args.Length > 1 && args[1] == "speeds")
                    Application.Run(new TDM2CAMTechnoDialog(document));
                else
                    Application.Run(new TDM2CAMToolDialog(document));
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }

            // With no tool created, this loop prints nothing.
            foreach (CAMTool tool in document.CreatedTools)
            {
                Console.WriteLine("Created tool " + tool.Id + " (" + tool.CAMClass + "): " + Join(tool.Parameters));
                Console.WriteLine("  selected speeds and feeds: " + Join(tool.SelectedSpeedsAndFeeds));
            }
            if (document.OperationSpeedsAndFeeds.Count > 0)
                Console.WriteLine("Applied to operation: " + Join(document.OperationSpeedsAndFeeds));
            return 0;
        }

        /// <summary>
        /// Formats pairs as key=value joined by ", " in enumeration order; for example {D=10, L=50}
        /// gives "D=10, L=50", and no pairs give an empty string.
        /// </summary>
        static string Join(IEnumerable<KeyValuePair<string, string>> values)
        {
            return string.Join(", ", values.Select(v => v.Key + "=" + v.Value));
        }
    }
}
