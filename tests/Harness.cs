using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.OmsiRecovery;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductSelection;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.Omsi.Module.v20;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Joins the plug-in to the stand-in services as the host stand-in does, on a data file of its
    /// own, and records the reports that the plug-in sends.
    /// </summary>
    internal sealed class Harness : IActionReporting, IDisposable
    {
        /// <summary>
        /// The GUID gives each harness a folder of its own, so one test's data file and preferences
        /// never reach another test.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "recovery-tests-" + Guid.NewGuid().ToString("N"));
        public readonly SelectedProduct Product = new SelectedProduct();
        public readonly SelectedConnection Connection = new SelectedConnection();
        public readonly List<ActionReport> Reports = new List<ActionReport>();
        /// <summary>
        /// Both the IOmsi and IOmsiLoader arguments take this single loader, which is why it is
        /// passed twice at 952 and 960.
        /// </summary>
        public readonly OmsiLoader Omsi;
        private Form window;
        private OmsiRecoveryView view;

        public Harness()
        {
            Directory.CreateDirectory(Folder);
            // RM-1059's support module lists USB-1 and RM-1120's lists USB-2. RM-1059 has three
            // packages that all point at present.bin, and RM-1120 has one that points at
            // missing.bin.
            File.WriteAllLines(Path.Combine(Folder, "data.txt"), new[]
            {
                "connection|USB-1",
                "connection|USB-2",
                "model|RM-1059",
                "model|RM-1120",
                "support|RM-1059|USB-1",
                "support|RM-1120|USB-2",
                "package|RM-1059|059W2Q1|Euro Black|02040.15235.36001|present.bin",
                "package|RM-1059|059W2R4|Asia White|02040.15235.36002|present.bin",
                "package|RM-1059|059W2S7|Latam Orange|01078.14522.32001|present.bin",
                "package|RM-1120|05K1234|Euro Green|03010.15470.35001|missing.bin"
            });
            // Only present.bin is written, so flashing the RM-1120 package fails to open its file.
            // Its 10000 bytes go in 4096-byte chunks: 4096, 8192, then 10000 sent, giving progress
            // 40.96, 81.92 and 100.
            File.WriteAllBytes(Path.Combine(Folder, "present.bin"), new byte[10000]);
            // OmsiModule reads the data file in its constructor, so the file must be written
            // first.
            Omsi = new OmsiLoader(new OmsiModule(Path.Combine(Folder, "data.txt")));
        }

        public string PreferencesFile
        {
            get { return Path.Combine(Folder, "preferences.txt"); }
        }

        /// <summary>
        /// Each failed check pumps the window messages for this thread, so painting and work posted
        /// back to it can run. A condition that is already true returns without pumping. After 10
        /// seconds the assert fails the test.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            Stopwatch waited = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(waited.Elapsed < TimeSpan.FromSeconds(10), "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The model gets a fresh FilePreferences that reads the file at construction, so it sees
        /// anything written there beforehand.
        /// </summary>
        public IOmsiRecoveryModel Model()
        {
            return new OmsiRecoveryModel(Connection, Omsi, this, Omsi, Product, new FilePreferences(PreferencesFile));
        }

        /// <summary>
        /// Shows the real view in a window and activates it, as the host does.
        /// </summary>
        public OmsiRecoveryView ShowView()
        {
            view = new OmsiRecoveryView(Connection, Omsi, this, Omsi, Product, new FilePreferences(PreferencesFile));
            window = new Form();
            window.Controls.Add(view);
            window.Show();
            ((IActivatable)view).Activate();
            return view;
        }

        /// <summary>
        /// Opens the product type and presses "Update list", then waits until the grid lists the
        /// given number of packages.
        /// </summary>
        public DataGridView ListPackages(string productType, int count)
        {
            Product.Open(productType);
            Find<Button>("updateButton").PerformClick();
            var grid = Find<DataGridView>("packagesDataGridView");
            // The package list is read on a worker task, so the row count is polled rather than
            // checked at once. A list that never reaches exactly count rows times out.
            WaitFor(() => grid.Rows.Count == count);
            return grid;
        }

        public T Find<T>(string name) where T : Control
        {
            // The search covers all descendants. A missing name throws IndexOutOfRangeException,
            // and a control of another type fails the cast.
            return (T)view.Controls.Find(name, true)[0];
        }

        public void Send(ActionReport report)
        {
            Reports.Add(report);
        }

        public void Dispose()
        {
            if (view != null)
            {
                ((IActivatable)view).Deactivate();
                // The view is deactivated before its window is disposed. The folder is deleted
                // whether or not a view was shown.
                window.Dispose();
            }
            Directory.Delete(Folder, true);
        }
    }
}
