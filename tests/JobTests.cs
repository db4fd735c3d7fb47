/*
 * The tests drive the real view, model, presenter and dialogs through Windows Forms calls. All but
 * the last build a Harness over a data file of their own. Where package lists are read
 * asynchronously, the tests wait with Harness.WaitFor, which pumps messages between checks. The
 * assembly attribute in Harness turns off parallel test runs, so one test's windows and message
 * loop never overlap another's. Expected rows and codes come from the harness data file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.OmsiRecovery;
using Nokia.CareSuite.PlugIns.OmsiRecovery.Controls;
using Nokia.CareSuite.PlugIns.OmsiRecovery.RecoveryDialog;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;
using Nokia.Omsi.Data;
using Nokia.Omsi.Module.v20;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One test a job of the plug-in, through its own classes as the host joins them.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void PlugInStartsWithItsControlsAndTheStoredAutoUpdatePreference()
        {
            using (var harness = new Harness())
            {
                // This writes the preference before the view is created, under the model type's
                // name. The file then holds a "type/AutoUpdatePackagesList=True" line, which the
                // view's own FilePreferences reads at construction.
                new FilePreferences(harness.PreferencesFile)
                    .GetPreferenceAccessor(typeof(OmsiRecoveryModel)).Write("AutoUpdatePackagesList", true);

                harness.ShowView();

                Assert.True(harness.Find<CheckBox>("autoCheckBox").Checked);
                // No product has been opened yet when these two controls are checked.
                Assert.False(harness.Find<CheckBox>("usbDeadCheckBox").Enabled);
                Assert.False(harness.Find<Button>("findOnlineButton").Enabled);
                var grid = harness.Find<DataGridView>("packagesDataGridView");
                Assert.Equal(new[] { "Code", "Variant Name", "Version" }, grid.Columns.Cast<DataGridViewColumn>().Select(column => column.HeaderText));
                // Painting the headers lays each filter box out inside its own column's header.
                foreach (DataGridViewFilteredColumn column in grid.Columns)
                {
                    // Row index -1 asks for the header cell's rectangle.
                    Harness.WaitFor(() => grid.GetCellDisplayRectangle(column.Index, -1, false).Contains(column.FilterControl.Bounds));
                }
            }
        }

        [Fact]
        public void UpdateListShowsThePackagesOfTheOpenedProductsModel()
        {
            using (var harness = new Harness())
            {
                harness.ShowView();
                var grid = harness.ListPackages("RM-1059", 3);
                // Row 1 is the second RM-1059 package in data-file order, with its code, variant
                // and version in the three columns.
                Assert.Equal(new object[] { "059W2R4", "Asia White", "02040.15235.36002" }, grid.Rows[1].Cells.Cast<DataGridViewCell>().Select(cell => cell.Value));
                Assert.True(harness.Find<Button>("startButton").Enabled);
                Assert.True(harness.Find<CheckBox>("usbDeadCheckBox").Checked);
            }
        }

        [Fact]
        public void AutoUpdateIsStoredAndRefreshesTheListWhenTheHostChanges()
        {
            using (var harness = new Harness())
            {
                harness.ShowView();
                harness.Find<CheckBox>("autoCheckBox").Checked = true;
                // A fresh FilePreferences reads the file again, so this proves the check box
                // change was written to disk at once.
                Assert.True(new FilePreferences(harness.PreferencesFile)
                    .GetPreferenceAccessor(typeof(OmsiRecoveryModel)).Read<bool>("AutoUpdatePackagesList"));

                var grid = harness.Find<DataGridView>("packagesDataGridView");
                // No connection is selected yet, and with auto update on, opening RM-1120 alone
                // lists its one package without pressing "Update list".
                harness.Product.Open("RM-1120");
                Harness.WaitFor(() => grid.Rows.Count == 1);
                // RM-1120's support module lists USB-2 only, so choosing USB-1 refreshes to none.
                harness.Connection.Select("USB-1");
                Harness.WaitFor(() => grid.Rows.Count == 0);
                // With no rows, Start stays disabled.
                Assert.False(harness.Find<Button>("startButton").Enabled);
            }
        }

        [Fact]
        public void FilterBoxesHideRowsWhoseColumnLacksTheirText()
        {
            using (var harness = new Harness())
            {
                harness.ShowView();
                var grid = harness.ListPackages("RM-1059", 3);
                Func<string[]> visibleCodes = () => grid.Rows.Cast<DataGridViewRow>()
                    .Where(row => row.Visible).Select(row => (string)row.Cells[0].Value).ToArray();
                var columns = grid.Columns.Cast<DataGridViewFilteredColumn>().ToArray();

                // "02040" matches the versions 02040.15235.36001 and 02040.15235.36002 but not
                // 01078.14522.32001.
                columns[2].FilterControl.Text = "02040";
                Assert.Equal(new[] { "059W2Q1", "059W2R4" }, visibleCodes());
                // Lowercase "white" still matches "Asia White", and the version filter stays in
                // force, so only 059W2R4 is left.
                columns[1].FilterControl.Text = "white";
                Assert.Equal(new[] { "059W2R4" }, visibleCodes());
                // 059W2Q1 contains "Q", but the other filters already hide it, so every row is
                // hidden: a row shows only when all filters match.
                columns[0].FilterControl.Text = "q";
                Assert.Empty(visibleCodes());

                foreach (var column in columns)
                {
                    column.FilterControl.Text = string.Empty;
                }
                Assert.Equal(3, visibleCodes().Length);

                // The "." key puts one dot at the caret.
                var versionBox = (TextBox)columns[2].FilterControl;
                versionBox.Text = "0204";
                versionBox.SelectionStart = 2;
                var dotKey = new KeyEventArgs(Keys.OemPeriod);
                // OnKeyDown is protected, so it is called by reflection. With "0204" and the caret
                // at 2, the dot goes between "02" and "04". SuppressKeyPress stops the following
                // key press from adding a second dot.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(versionBox, new object[] { dotKey });
                Assert.Equal("02.04", versionBox.Text);
                Assert.True(dotKey.SuppressKeyPress);
            }
        }

        [Theory]
        [InlineData("present.bin", ActionStatus.Success)]
        [InlineData("missing.bin", ActionStatus.Failure)]
        public void RecoveryFlashesThePackageAndReportsItsOutcome(string packageFile, ActionStatus status)
        {
            using (var harness = new Harness())
            {
                // The package file is named directly inside the harness folder, so the
                // "missing.bin" case points at a file that was never written.
                var firmware = new FirmwareVersion("059W2Q1", "Euro Black", "1", Path.Combine(harness.Folder, packageFile));
                // Empty strings name a dead phone.
                var updatePhone = new UpdatePhone(harness.Omsi.GetModule(), new Connection("USB-1"), new PhoneIdentifier(string.Empty, string.Empty, string.Empty));
                Exception error;
                int progress;
                using (var window = new Form())
                using (var dialog = new RecoveryDialogView(updatePhone, firmware, "RM-1059"))
                {
                    window.Show();
                    // ShowDialog blocks until the dialog closes, so the test depends on the dialog
                    // closing itself when the flash ends or fails. Afterwards the owner window
                    // must be enabled again.
                    dialog.ShowDialog(window);
                    Assert.True(window.Enabled);
                    error = dialog.Error;
                    // For present.bin the last progress event reports 100 (10000 of 10000 bytes),
                    // so the bar ends at 100.
                    progress = ((PlugInStatus)dialog.Controls.Find("plugInStatus", true)[0]).ProgressBar.Value;
                }

                var view = new RecordingView();
                // The dialog's error, taken after the dialog closed, is handed to a presenter over
                // a separate model. The presenter must send exactly one report and show one
                // message.
                new OmsiRecoveryPresenter(view, harness.Model()).HandleOperationCompleted(error);

                ActionReport report = harness.Reports.Single();
                Assert.Equal(status, report.Status);
                Assert.Same(error, report.Error);
                if (status == ActionStatus.Success)
                {
                    Assert.Equal(100, progress);
                    Assert.Equal("USB recovery completed.", view.Messages.Single());
                }
                else
                {
                    // File.OpenRead throws inside the worker task. EndRefurbish rethrows it
                    // through GetAwaiter().GetResult(), so the original exception type arrives
                    // rather than an AggregateException.
                    Assert.IsType<FileNotFoundException>(error);
                    Assert.Equal("Failed to recover phone with USB.", view.Messages.Single());
                }
            }
        }

        [Fact]
        public void CopyPutsTheErrorsMessageAndStackTraceOnTheClipboard()
        {
            Exception error;
            try
            {
                // The exception is thrown and caught so that it has a stack trace; an exception
                // that is only constructed has a null StackTrace.
                throw new InvalidOperationException("phone did not answer");
            }
            catch (InvalidOperationException exception)
            {
                error = exception;
            }

            // The host's UI thread is a single-threaded apartment, and so is this one.
            string copied = null;
            var uiThread = new Thread(() =>
            {
                using (var dialog = new ExceptionDialog("Failed to recover phone with USB.", error))
                {
                    dialog.Show();
                    ((Button)dialog.Controls.Find("copyButton", true)[0]).PerformClick();
                }
                copied = Clipboard.GetText();
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            // Join makes the test read copied only after the thread has set it.
            uiThread.Join();
            // The copied text is the message, a CRLF line break, then the stack trace.
            Assert.Equal("phone did not answer\r\n" + error.StackTrace, copied);
        }
    }
}
