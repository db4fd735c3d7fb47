/*
 * Checks the rules the recovery code keeps. The progress and recovery event arguments must check
 * their inputs, and the package list must stay in step with its grid. UpdateList raises
 * RecoveryInfoChanged on every call, and a second time from a worker thread when a read runs. The
 * presenter must show an error only when the list could not be updated. Each harness test opens
 * products through the harness and waits on counts of raised events, so the order of Open and
 * UpdateList calls matters.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.OmsiRecovery;
using Nokia.CareSuite.PlugIns.OmsiRecovery.EventArgs;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void ProgressRefusesAPercentageOutside0To100AndANullMessage()
        {
            // The accepted range is 0 to 100 inclusive: -1 and 101 throw, and 100 comes back
            // unchanged.
            Assert.Throws<ArgumentException>(() => new ProgressChangedEventArgs(-1, "Flashing"));
            Assert.Throws<ArgumentException>(() => new ProgressChangedEventArgs(101, "Flashing"));
            // Assert.Throws matches the exact type, so a null message must raise
            // ArgumentNullException rather than a plain ArgumentException.
            Assert.Throws<ArgumentNullException>(() => new ProgressChangedEventArgs(50, null));
            Assert.Equal(100, new ProgressChangedEventArgs(100, "Flashing").ProgressPercentage);
        }

        [Fact]
        public void RecoveryCanStartOnlyWithAtLeastOnePackage()
        {
            var packages = new List<SoftwareVersionItem>();
            // The flag argument is true in both cases, so only the package count decides
            // CanStartRecover.
            Assert.False(new RecoveryInfoChangedEventArgs(packages, true).CanStartRecover);
            packages.Add(new SoftwareVersionItem("059W2Q1", "Euro Black", "1", null));
            Assert.True(new RecoveryInfoChangedEventArgs(packages, true).CanStartRecover);
        }

        [Fact]
        public void PackageListRefusesDuplicatesRemovesTheRowWithTheLookupAndSelectsNothingWhenEmpty()
        {
            // With AllowUserToAddRows off the grid has no new-row placeholder, so Rows.Count
            // equals the number of packages listed.
            var grid = new DataGridView { AllowUserToAddRows = false };
            grid.Columns.Add("code", "Code");
            grid.Columns.Add("variant", "Variant Name");
            grid.Columns.Add("version", "Version");
            var list = new DataPackageList(grid);
            // For an empty list the selection reads null rather than throwing.
            Assert.Null(list.SelectedDataPackage);

            var package = new SoftwareVersionItem("059W2Q1", "Euro Black", "1", null);
            list.Add(package);
            // An item equal in every field to one already listed is rejected, and the grid keeps a
            // single row.
            Assert.Throws<ArgumentException>(() => list.Add(new SoftwareVersionItem("059W2Q1", "Euro Black", "1", null)));
            Assert.Equal(1, grid.Rows.Count);

            list.Add(new SoftwareVersionItem("059W2R4", "Asia White", "1", null));
            Assert.True(list.Remove(package));
            // Removing the first package leaves only the second row, so row 0 now holds the second
            // package.
            Assert.Equal(1, grid.Rows.Count);
            grid.Rows[0].Selected = true;
            Assert.Equal("059W2R4", list.SelectedDataPackage.ProductCode);
            // Removing a package that is no longer listed returns false instead of throwing.
            Assert.False(list.Remove(package));
        }

        [Fact]
        public void UpdateListReadsOnlyForAForcedTypeAndAFullUpdateAndAlwaysRaisesItsEvent()
        {
            using (var harness = new Harness())
            {
                var model = harness.Model();
                var raised = new List<RecoveryInfoChangedEventArgs>();
                // The event can be raised from a worker thread, so both adding and counting take
                // the same lock.
                model.RecoveryInfoChanged += (sender, e) => { lock (raised) { raised.Add(e); } };
                Func<int> count = () => { lock (raised) { return raised.Count; } };

                // A forced read is asked for, but no product has been opened yet, so the call
                // returns false.
                Assert.False(model.UpdateList(true));
                harness.Product.Open("RM-1059");
                Assert.False(model.UpdateList(false));
                // Each call that returns false still raises the event once, which takes the count
                // from 0 to 1 to 2.
                Assert.Equal(2, count());

                // The read ends on a worker thread and raises the event a second time.
                Assert.True(model.UpdateList(true));
                // UpdateList returns true before the second raise arrives, so checking the count
                // at once could still see 3 instead of 2 + 2 = 4.
                Harness.WaitFor(() => count() == 4);
                Assert.Equal(3, raised[3].SoftwareVersions.Count);

                // No connection that the support module lists: the error is traced and nothing
                // is listed.
                harness.Product.Open("RM-0000");
                Assert.False(model.UpdateList(true));
                // Only one raise is expected here, taking the count from 4 to 5.
                Assert.Equal(5, count());
                Assert.False(raised[4].CanStartRecover);

                // Two reads that overlap, the second for another product type: both start before
                // either ends, and they end in the order they started. The later one's packages
                // stay listed.
                Task.Factory.StartNew(() =>
                {
                    harness.Product.Open("RM-1059");
                    model.UpdateList(true);
                    harness.Product.Open("RM-1120");
                    model.UpdateList(true);
                }, CancellationToken.None, TaskCreationOptions.None, new ConcurrentExclusiveSchedulerPair().ExclusiveScheduler);
                // The expected 9 is the earlier 5 plus two raises for each of the two reads.
                Harness.WaitFor(() => count() == 9);
                // Index 8 is the last raise, from the RM-1120 read that ends last, and it must
                // list exactly one package.
                Assert.Equal("05K1234", Assert.Single(raised[8].SoftwareVersions).ProductCode);
            }
        }

        [Fact]
        public void AutoUpdateReadsFalseWhenThePreferenceWasNeverStored()
        {
            using (var harness = new Harness())
            {
                Assert.False(harness.Model().AutoUpdateList);
            }
        }

        [Fact]
        public void PresenterWarnsOnlyWhenTheListCouldNotBeUpdated()
        {
            using (var harness = new Harness())
            {
                var view = new RecordingView();
                var presenter = new OmsiRecoveryPresenter(view, harness.Model());
                presenter.HandleUpdateListButtonClick();
                // A click with no product opened must show exactly this one error.
                Assert.Equal(new[] { "Open Product Selection needed" }, view.Messages);

                harness.Product.Open("RM-1059");
                presenter.HandleUpdateListButtonClick();
                // Once a product is opened, the click adds no message, so the list keeps its
                // single entry.
                Assert.Single(view.Messages);
            }
        }
    }
}
