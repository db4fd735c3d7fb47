/*
 * Keeps a grid of data packages and a lookup table in step. Each package becomes one row showing
 * product code, variant name and version, and a dictionary keyed by those three values joined
 * together maps the row back to its package. Every member does its work through
 * ControlExtensions.InvokeIfNeeded, so it can be called from any thread while the grid is only
 * touched on its own thread. The selected package is found by rebuilding the key from the first
 * selected row's first three cells.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

namespace Nokia.CareSuite.PlugIns.OmsiRecovery
{
    internal class DataPackageList : IDataPackageList
    {
        /// <summary>
        /// Column positions of the three key values in each row. They must match the order of the
        /// cells created in Add.
        /// </summary>
        private const int ProductCodeId = 0;
        private const int VariantNameId = 1;
        private const int SoftwareVersionId = 2;
        private readonly DataGridView dataPackagesView;
        private readonly Dictionary<string, SoftwareVersionItem> dataPackages;

        public DataPackageList(DataGridView dataPackagesView)
        {
            this.dataPackagesView = dataPackagesView;
            this.dataPackages = new Dictionary<string, SoftwareVersionItem>();
        }

        public SoftwareVersionItem SelectedDataPackage
        {
            get
            {
                SoftwareVersionItem selectedDataPackage = null;

                // The delegate runs to completion before InvokeIfNeeded returns, so
                // selectedDataPackage is set by the time it is returned below.
                ControlExtensions.InvokeIfNeeded(dataPackagesView, () =>
                {
                    // When no row is selected, the result stays null.
                    if (dataPackagesView.SelectedRows.Count.Equals(0))
                        return;

                    DataGridViewRow selectedDataPackageRow = dataPackagesView.SelectedRows[0];

                    if (selectedDataPackageRow != null)
                    {
                        string key = string.Format(CultureInfo.InvariantCulture,
                             "{0}{1}{2}",
                              selectedDataPackageRow.Cells[ProductCodeId].Value,
                              selectedDataPackageRow.Cells[VariantNameId].Value,
                              selectedDataPackageRow.Cells[SoftwareVersionId].Value);
                        // The indexer throws KeyNotFoundException when the row's values do not
                        // form a stored key, for example for a row put into the grid other than
                        // through Add.
                        selectedDataPackage = dataPackages[key];
                    }
                });

                return selectedDataPackage;
            }
        }

        public void Add(IEnumerable<SoftwareVersionItem> dataPackages)
        {
            // The whole batch runs in one marshalled call. The inner Add calls then find
            // InvokeRequired false and run directly.
            ControlExtensions.InvokeIfNeeded(dataPackagesView, () =>
            {
                foreach (var dataPackage in dataPackages)
                {
                    Add(dataPackage);
                }
            });
        }

        public void Add(SoftwareVersionItem item)
        {
            ControlExtensions.InvokeIfNeeded(dataPackagesView, () =>
            {
                string key = string.Format(CultureInfo.InvariantCulture,
                                           "{0}{1}{2}", 
                                           item.ProductCode,
                                           item.VariantName, 
                                           item.Version);
                // A copy is stored, so SelectedDataPackage returns a new instance rather than the
                // item passed in. Dictionary.Add throws ArgumentException on a duplicate key, and
                // since this comes before the row is added, a duplicate leaves the grid unchanged.
                dataPackages.Add(key, new SoftwareVersionItem(item.ProductCode, item.VariantName, item.Version, item.Value));

                DataGridViewRow row = new DataGridViewRow();
                // CreateCells fills the cells in column order, so this order fixes the indexes the
                // key is later rebuilt from.
                row.CreateCells(dataPackagesView, item.ProductCode, item.VariantName, item.Version);
                dataPackagesView.Rows.Add(row);
            });
        }
            
        public void Clear()
        {
            ControlExtensions.InvokeIfNeeded(dataPackagesView, () =>
            {
                // Returns early only when both the table and the grid are already empty.
                if (dataPackages.Count.Equals(0))
                    if (dataPackagesView.Rows.Count.Equals(0))
                        return;

                dataPackages.Clear();
                dataPackagesView.Rows.Clear();
            });
        }

        public bool Remove(SoftwareVersionItem item)
        {
            bool removed = false;

            ControlExtensions.InvokeIfNeeded(dataPackagesView, () =>
            {
                string key = string.Format(CultureInfo.InvariantCulture,                                           
                                          "{0}{1}{2}", 
                                          item.ProductCode, 
                                          item.VariantName, 
                                          item.Version);
                // The grid row goes with the lookup entry, so no row is left that selects nothing.
                removed = dataPackages.Remove(key);
                // Rows are matched by rebuilding the same key from their cells, and only the first
                // match is removed. The break ends the loop right after the row collection
                // changes. If nothing was removed from the table, no row is touched.
                foreach (DataGridViewRow row in dataPackagesView.Rows)
                {
                    if (removed && key.Equals(string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}",
                        row.Cells[ProductCodeId].Value, row.Cells[VariantNameId].Value, row.Cells[SoftwareVersionId].Value)))
                    {
                        dataPackagesView.Rows.Remove(row);
                        break;
                    }
                }
            });

            return removed;
        }                
    }
}
