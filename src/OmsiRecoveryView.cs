/*
 * Shows a list of software versions in a grid with a text filter on each column, and passes the
 * user's Start, Update list and auto-update actions to a presenter built over a model of the
 * injected services. The presenter calls back through the IOmsiRecoveryView methods, and each one
 * first moves itself onto the UI thread with Invoke before it touches controls or opens modal
 * dialogs. Activate connects the three column filter boxes to one handler and loads the saved
 * auto-update setting into its check box; Deactivate removes those handlers. The grid rows are
 * held by a DataPackageList wrapper, and the Start handler reads the selected row from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns.OmsiRecovery.Controls;
using Nokia.CareSuite.PlugIns.OmsiRecovery.RecoveryDialog;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductSelection;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls.Buttons;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Nokia.Omsi.Data;
using Nokia.Omsi.Module.v20;
using Nokia.RD.PlugIn.Attributes;
using Nokia.CareSuite.PlugIns.OmsiRecovery.Properties;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.OmsiRecovery
{
    [Feature(
        "Recovery",
        typeof(Resources),
        "Feature_DisplayName",
        "UsbRecovery")]
    [FeatureImplementation("OMSI")]
    [PlugIn]
    public sealed class OmsiRecoveryView : PlugInArea, IOmsiRecoveryView, IActivatable
    {
        #region Fields

        /// <summary>
        /// Created last in the constructor, once every control exists; activation, button clicks
        /// and dialog results all pass through it.
        /// </summary>
        private readonly OmsiRecoveryPresenter presenter;

        /// <summary>
        /// Wraps packagesDataGridView; SetSoftwareVersions replaces its contents and
        /// HandleStartButtonClick reads its current selection.
        /// </summary>
        private IDataPackageList installedDataPackages;

        private IContainer components;
        private PlugInOverview plugInOverview1;
        private CareSuiteButton startButton;
        private PluginProperties pluginProperties1;
        private CareSuiteDataGridView packagesDataGridView;
        private DataGridViewFilteredColumn ProductCode;
        private DataGridViewFilteredColumn VariantName;
        private DataGridViewFilteredColumn Version;
        private Label label1;
        private TableLayoutPanel tableLayoutPanel2;
        private CareSuiteButton updateButton;
        private CareSuiteCheckBox autoCheckBox;
        private CareSuiteButton findOnlineButton;
        private CareSuiteCheckBox usbDeadCheckBox;
        private DataGridViewFilteredColumn dataGridViewFilteredColumn1;
        private DataGridViewFilteredColumn dataGridViewFilteredColumn2;
        private DataGridViewFilteredColumn dataGridViewFilteredColumn3;

        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="OmsiRecoveryView"/> class.
        /// </summary>
        public OmsiRecoveryView(
            ISelectedConnection selectedConnection,
            IOmsi omsi,
            IActionReporting reportSender,
            IOmsiLoader omsiLoader,
            ISelectedProduct selectedProduct,
            IPreferences preferences)
        {
            // Must run first, because the check box adapters, the DataPackageList and the
            // presenter below all use the controls it creates.
            InitializeComponent();
            autoCheckBox.Adapter = CareSuiteCheckBoxAdapter.Instance;
            usbDeadCheckBox.Adapter = CareSuiteCheckBoxAdapter.Instance;

            PlugInName = Resources.Feature_DisplayName;
            installedDataPackages = new DataPackageList(packagesDataGridView);

            IOmsiRecoveryModel model = new OmsiRecoveryModel(
                selectedConnection,
                omsi,
                reportSender,
                omsiLoader,
                selectedProduct,
                preferences);

            // The presenter gets this view, so it can call the IOmsiRecoveryView methods below
            // from any thread.
            presenter = new OmsiRecoveryPresenter(this, model);
        }

        #endregion

        #region IActivatable implementation

        /// <summary>
        /// Activates this instance.
        /// </summary>
        void IActivatable.Activate()
        {
            // Invoke runs the same method again on the UI thread and blocks until it finishes, so
            // the code below only ever runs on that thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IActivatable)this).Activate));
                return;
            }

            // Setting Checked can raise CheckedChanged, whose handler writes the same value back
            // to the presenter before presenter.Activate runs.
            autoCheckBox.Checked = presenter.AutoUpdateList;
            presenter.Activate();
            // Each Activate adds one subscription per filter box and Deactivate removes it, so the
            // two calls must alternate to keep one handler on each box.
            ProductCode.FilterControl.TextChanged += OnFilterTextChanged;
            VariantName.FilterControl.TextChanged += OnFilterTextChanged;
            Version.FilterControl.TextChanged += OnFilterTextChanged;
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        void IActivatable.Deactivate()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IActivatable)this).Deactivate));
                return;
            }

            presenter.Deactivate();
            ProductCode.FilterControl.TextChanged -= OnFilterTextChanged;
            VariantName.FilterControl.TextChanged -= OnFilterTextChanged;
            Version.FilterControl.TextChanged -= OnFilterTextChanged;
        }

        #endregion

        #region IOmsiRecoveryView implementation

        void IOmsiRecoveryView.SetSoftwareVersions(ICollection<SoftwareVersionItem> softwareVersions)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => ((IOmsiRecoveryView)this).SetSoftwareVersions(softwareVersions)));
                return;
            }
            // Clearing first makes each call replace the list instead of adding to it.
            installedDataPackages.Clear();
            installedDataPackages.Add(softwareVersions);
        }

        void IOmsiRecoveryView.EnableRecovery(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => ((IOmsiRecoveryView)this).EnableRecovery(enabled)));
                return;
            }
            startButton.Enabled = enabled;
        }

        void IOmsiRecoveryView.EnableUsbDeadPhoneRecovery(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => ((IOmsiRecoveryView)this).EnableUsbDeadPhoneRecovery(enabled)));
                return;
            }

            // The box only shows the presenter's choice; it is turned off every time, so the user
            // cannot change it.
            usbDeadCheckBox.Checked = enabled;
            usbDeadCheckBox.Enabled = false;
        }

        void IOmsiRecoveryView.ShowErrorDialog(string message)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => ((IOmsiRecoveryView)this).ShowErrorDialog(message)));
                return;
            }

            using (var dialog = new WarningDialog(message, MessageBoxButtons.OK))
            {
                dialog.ShowDialog();
            }
        }

        void IOmsiRecoveryView.ShowRecoveryDialog(
            UpdatePhone updatePhone,
            FirmwareVersion firmwareVersion,
            string modelName)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => ((IOmsiRecoveryView)this).ShowRecoveryDialog(updatePhone, firmwareVersion, modelName)));
                return;
            }

            // ShowDialog blocks until the dialog closes, so the presenter receives dialog.Error
            // only after the recovery dialog has finished, and still on the UI thread.
            using (RecoveryDialogView dialog = new RecoveryDialogView(updatePhone, firmwareVersion, modelName))
            {
                dialog.ShowDialog();
                presenter.HandleOperationCompleted(dialog.Error);
            }
        }

        void IOmsiRecoveryView.ShowSoftwareUpdateSucceeded(string message, bool success)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => ((IOmsiRecoveryView)this).ShowSoftwareUpdateSucceeded(message, success)));
                return;
            }

            // The dialog title depends on the flag: Resources.Success when true, Resources.Aborted
            // when false.
            using (var dialog = new MessageDialog(message, success ? Resources.Success : Resources.Aborted))
            {
                dialog.ShowDialog(this);
            }
        }

        void IOmsiRecoveryView.ShowSoftwareUpdateFailed(
            string message,
            Exception exception)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => ((IOmsiRecoveryView)this).ShowSoftwareUpdateFailed(message, exception)));
                return;
            }

            using (var dialog = new ExceptionDialog(message, exception))
            {
                dialog.ShowDialog(this);
            }
        }

        #endregion

        #region Private methods

    	/// <summary>
    	/// A row stays visible only when each of its three cells contains the text of its column's
    	/// filter, ignoring case. An empty filter matches every row, because IndexOf returns 0 for
    	/// an empty string. Example: the filter "rm-" matches the code "RM-123" at index 0, but the
    	/// row is hidden if its version does not also contain the version filter.
    	/// </summary>
    	private void OnFilterTextChanged(object sender, System.EventArgs e)
        {
            foreach (DataGridViewRow dataGridViewRow in packagesDataGridView.Rows)
            {
                var productCode = dataGridViewRow.Cells[ProductCode.Name].Value.ToString();
                var productCodeFlt = ProductCode.FilterControl.Text;
                var codeMatches = productCode.IndexOf(productCodeFlt, StringComparison.OrdinalIgnoreCase) >= 0;

                var variantName = dataGridViewRow.Cells[VariantName.Name].Value.ToString();
                var variantNameFlt = VariantName.FilterControl.Text;
                var nameMatches = variantName.IndexOf(variantNameFlt, StringComparison.OrdinalIgnoreCase) >= 0;

                var productVersion = dataGridViewRow.Cells[Version.Name].Value.ToString();
                var productVersionFlt = Version.FilterControl.Text;
                var versionMatches = productVersion.IndexOf(productVersionFlt, StringComparison.OrdinalIgnoreCase) >= 0;

                if (codeMatches && nameMatches && versionMatches)
                {
                    dataGridViewRow.Visible = true;
                    continue;
                }
                dataGridViewRow.Visible = false;
            }
        }

        /// <summary>
        /// The grid allows only one selected row, selected as a whole, so this passes that single
        /// row's value to the presenter cast to FirmwareVersion.
        /// </summary>
        private void HandleStartButtonClick(object sender, System.EventArgs e)
        {
            presenter.HandleStartButtonClick(
                (FirmwareVersion)installedDataPackages.SelectedDataPackage.Value);
        }

        /// <summary>
        /// Raised by the user's clicks and also when Activate sets Checked from the presenter's
        /// stored value.
        /// </summary>
        private void HandleAutoCheckBoxCheckedChanged(object sender, System.EventArgs e)
        {
            presenter.AutoUpdateList = autoCheckBox.Checked;
        }

        private void HandleUpdateListButtonClick(object sender, System.EventArgs e)
        {
            presenter.HandleUpdateListButtonClick();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// panel1 and careSuiteButtonPanel are not declared in this class, so they come from
        /// PlugInArea. Layout is suspended on every container while controls are added and then
        /// resumed, so the controls are laid out once rather than after each addition. The grid is
        /// read-only, selects whole rows one at a time, and shows the ProductCode, VariantName and
        /// Version columns that the filter handler reads by name. Only startButton, updateButton
        /// and autoCheckBox are connected to handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle columnHeadersCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsCellStyle = new DataGridViewCellStyle();
            this.plugInOverview1 = new PlugInOverview();
            this.startButton = new CareSuiteButton();
            this.pluginProperties1 = new PluginProperties();
            this.packagesDataGridView = new CareSuiteDataGridView();
            this.ProductCode = new DataGridViewFilteredColumn();
            this.VariantName = new DataGridViewFilteredColumn();
            this.Version = new DataGridViewFilteredColumn();
            this.label1 = new Label();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.updateButton = new CareSuiteButton();
            this.findOnlineButton = new CareSuiteButton();
            this.autoCheckBox = new CareSuiteCheckBox();
            this.usbDeadCheckBox = new CareSuiteCheckBox();
            this.dataGridViewFilteredColumn1 = new DataGridViewFilteredColumn();
            this.dataGridViewFilteredColumn2 = new DataGridViewFilteredColumn();
            this.dataGridViewFilteredColumn3 = new DataGridViewFilteredColumn();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.pluginProperties1.ControlsContainer.SuspendLayout();
            this.pluginProperties1.SuspendLayout();
            ((ISupportInitialize)this.packagesDataGridView).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.tableLayoutPanel2);
            this.panel1.Controls.Add(this.pluginProperties1);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new Size(640, 397);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.usbDeadCheckBox);
            this.careSuiteButtonPanel.Controls.Add(this.startButton);
            this.careSuiteButtonPanel.Controls.Add(this.autoCheckBox);
            this.careSuiteButtonPanel.Location = new Point(0, 425);
            this.careSuiteButtonPanel.Size = new Size(640, 55);
            // 
            // plugInOverview1
            // 
            this.plugInOverview1.AutoSize = true;
            this.plugInOverview1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = Color.Transparent;
            this.plugInOverview1.Dock = DockStyle.Top;
            // 
            // 
            // 
            this.plugInOverview1.Header.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = Color.Transparent;
            this.plugInOverview1.Header.Dock = DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = Color.Black;
            this.plugInOverview1.Header.Location = new Point(0, 0);
            this.plugInOverview1.Header.Margin = new Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new Size(560, 35);
            this.plugInOverview1.Header.Style = default(HeaderSectionStyle);
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = ContentAlignment.TopLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            // 
            // 
            // 
            this.plugInOverview1.InternalPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new Point(40, 30);
            this.plugInOverview1.Margin = new Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "NOTE: Please disconnect all other devices. Select \"No Connection\" for Usb dead phone flashing.";
            this.plugInOverview1.OverviewText = "Recover phone using type designator given by \"Open Product\".";
            this.plugInOverview1.SectionStyle = default(HeaderSectionStyle);
            this.plugInOverview1.Size = new Size(560, 122);
            this.plugInOverview1.TabIndex = 0;
            this.plugInOverview1.WarningVisible = true;
            // 
            // startButton
            // 
            this.startButton.BackColor = Color.Transparent;
            this.startButton.Dock = DockStyle.Right;
            this.startButton.Location = new Point(536, 10);
            this.startButton.Name = "startButton";
            this.startButton.Size = new Size(94, 35);
            this.startButton.TabIndex = 0;
            this.startButton.Text = "Start";
            this.startButton.UseVisualStyleBackColor = false;
            this.startButton.Click += new EventHandler(this.HandleStartButtonClick);
            // 
            // pluginProperties1
            // 
            this.pluginProperties1.AutoSize = true;
            // 
            // 
            // 
            this.pluginProperties1.ControlsContainer.AutoSize = true;
            this.pluginProperties1.ControlsContainer.Controls.Add(this.packagesDataGridView);
            this.pluginProperties1.ControlsContainer.Controls.Add(this.label1);
            this.pluginProperties1.ControlsContainer.Dock = DockStyle.Fill;
            this.pluginProperties1.ControlsContainer.Location = new Point(0, 31);
            this.pluginProperties1.ControlsContainer.Name = "ControlsContainer";
            this.pluginProperties1.ControlsContainer.Size = new Size(560, 78);
            this.pluginProperties1.ControlsContainer.TabIndex = 1;
            this.pluginProperties1.Dock = DockStyle.Top;
            this.pluginProperties1.Location = new Point(40, 152);
            this.pluginProperties1.Name = "pluginProperties1";
            this.pluginProperties1.Size = new Size(560, 109);
            this.pluginProperties1.TabIndex = 20;
            // 
            // packagesDataGridView
            // 
            this.packagesDataGridView.AllowUserToAddRows = false;
            this.packagesDataGridView.AllowUserToDeleteRows = false;
            this.packagesDataGridView.AllowUserToResizeRows = false;
            this.packagesDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.packagesDataGridView.BackgroundColor = Color.White;
            this.packagesDataGridView.BorderStyle = BorderStyle.None;
            this.packagesDataGridView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            columnHeadersCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            columnHeadersCellStyle.BackColor = SystemColors.Control;
            columnHeadersCellStyle.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            columnHeadersCellStyle.ForeColor = SystemColors.WindowText;
            columnHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersCellStyle.WrapMode = DataGridViewTriState.False;
            this.packagesDataGridView.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
            this.packagesDataGridView.ColumnHeadersHeight = 45;
            this.packagesDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.packagesDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.ProductCode,
            this.VariantName,
            this.Version});
            this.packagesDataGridView.Dock = DockStyle.Fill;
            this.packagesDataGridView.Location = new Point(0, 0);
            this.packagesDataGridView.Margin = new Padding(0);
            this.packagesDataGridView.MaximumSize = new Size(0, 199);
            this.packagesDataGridView.MinimumSize = new Size(0, 70);
            this.packagesDataGridView.MultiSelect = false;
            this.packagesDataGridView.Name = "packagesDataGridView";
            this.packagesDataGridView.ReadOnly = true;
            this.packagesDataGridView.RowHeadersVisible = false;
            rowsCellStyle.BackColor = Color.White;
            rowsCellStyle.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            rowsCellStyle.ForeColor = Color.Black;
            rowsCellStyle.SelectionBackColor = Color.FromArgb(189, 229, 244);
            rowsCellStyle.SelectionForeColor = Color.Black;
            this.packagesDataGridView.RowsDefaultCellStyle = rowsCellStyle;
            this.packagesDataGridView.RowTemplate.Resizable = DataGridViewTriState.False;
            this.packagesDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.packagesDataGridView.Size = new Size(560, 78);
            this.packagesDataGridView.TabIndex = 0;
            // 
            // ProductCode
            // 
            this.ProductCode.FilterType = DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
            this.ProductCode.HeaderText = "Code";
            this.ProductCode.Name = "ProductCode";
            this.ProductCode.ReadOnly = true;
            this.ProductCode.Width = 62;
            // 
            // VariantName
            // 
            this.VariantName.FilterType = DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
            this.VariantName.HeaderText = "Variant Name";
            this.VariantName.Name = "VariantName";
            this.VariantName.ReadOnly = true;
            this.VariantName.Width = 106;
            // 
            // Version
            // 
            this.Version.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Version.FilterType = DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
            this.Version.HeaderText = "Version";
            this.Version.Name = "Version";
            this.Version.ReadOnly = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(54, 26);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0, 13);
            this.label1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 115F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.updateButton, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.findOnlineButton, 2, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Top;
            this.tableLayoutPanel2.Location = new Point(40, 261);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(560, 50);
            this.tableLayoutPanel2.TabIndex = 22;
            // 
            // updateButton
            // 
            this.updateButton.AutoSize = true;
            this.updateButton.BackColor = Color.Transparent;
            this.updateButton.Font = new Font("Arial", 9F);
            this.updateButton.Location = new Point(0, 10);
            this.updateButton.Margin = new Padding(0, 10, 0, 0);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new Size(109, 35);
            this.updateButton.TabIndex = 4;
            this.updateButton.Text = "Update list";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new EventHandler(this.HandleUpdateListButtonClick);
            // 
            // findOnlineButton
            // 
            this.findOnlineButton.Anchor = AnchorStyles.Right;
            this.findOnlineButton.AutoSize = true;
            this.findOnlineButton.BackColor = Color.Transparent;
            this.findOnlineButton.Enabled = false;
            this.findOnlineButton.Font = new Font("Arial", 9F);
            this.findOnlineButton.Location = new Point(445, 12);
            this.findOnlineButton.Margin = new Padding(0, 10, 0, 0);
            this.findOnlineButton.Name = "findOnlineButton";
            this.findOnlineButton.Size = new Size(115, 35);
            this.findOnlineButton.TabIndex = 6;
            this.findOnlineButton.Text = "Find online...";
            this.findOnlineButton.UseVisualStyleBackColor = false;
            // 
            // autoCheckBox
            // 
            this.autoCheckBox.BackColor = Color.Transparent;
            this.autoCheckBox.Font = new Font("Arial", 9F);
            this.autoCheckBox.Location = new Point(40, 15);
            this.autoCheckBox.Margin = new Padding(10, 14, 0, 0);
            this.autoCheckBox.Name = "autoCheckBox";
            this.autoCheckBox.Size = new Size(150, 27);
            this.autoCheckBox.TabIndex = 5;
            this.autoCheckBox.Text = "Update automatically";
            this.autoCheckBox.UseVisualStyleBackColor = false;
            this.autoCheckBox.CheckedChanged += new EventHandler(this.HandleAutoCheckBoxCheckedChanged);
            // 
            // usbDeadCheckBox
            // 
            this.usbDeadCheckBox.AutoSize = true;
            this.usbDeadCheckBox.BackColor = Color.Transparent;
            this.usbDeadCheckBox.Font = new Font("Arial", 9F);
            this.usbDeadCheckBox.Location = new Point(193, 19);
            this.usbDeadCheckBox.Name = "usbDeadCheckBox";
            this.usbDeadCheckBox.Size = new Size(165, 19);
            this.usbDeadCheckBox.TabIndex = 6;
            this.usbDeadCheckBox.Text = "Usb dead phone flashing";
            this.usbDeadCheckBox.UseVisualStyleBackColor = false;
            // 
            // dataGridViewFilteredColumn1
            // 
            this.dataGridViewFilteredColumn1.FilterType = DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
            this.dataGridViewFilteredColumn1.HeaderText = "Code";
            this.dataGridViewFilteredColumn1.Name = "dataGridViewFilteredColumn1";
            this.dataGridViewFilteredColumn1.ReadOnly = true;
            this.dataGridViewFilteredColumn1.Width = 62;
            // 
            // dataGridViewFilteredColumn2
            // 
            this.dataGridViewFilteredColumn2.FilterType = DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
            this.dataGridViewFilteredColumn2.HeaderText = "Variant Name";
            this.dataGridViewFilteredColumn2.Name = "dataGridViewFilteredColumn2";
            this.dataGridViewFilteredColumn2.ReadOnly = true;
            this.dataGridViewFilteredColumn2.Width = 106;
            // 
            // dataGridViewFilteredColumn3
            // 
            this.dataGridViewFilteredColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewFilteredColumn3.FilterType = DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
            this.dataGridViewFilteredColumn3.HeaderText = "Version";
            this.dataGridViewFilteredColumn3.Name = "dataGridViewFilteredColumn3";
            this.dataGridViewFilteredColumn3.ReadOnly = true;
            // 
            // OmsiRecoveryView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "OmsiRecoveryView";
            this.PlugInName = "Recovery";
            this.Size = new Size(640, 480);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.careSuiteButtonPanel.PerformLayout();
            this.plugInOverview1.ResumeLayout(false);
            this.plugInOverview1.PerformLayout();
            this.pluginProperties1.ControlsContainer.ResumeLayout(false);
            this.pluginProperties1.ControlsContainer.PerformLayout();
            this.pluginProperties1.ResumeLayout(false);
            this.pluginProperties1.PerformLayout();
            ((ISupportInitialize)this.packagesDataGridView).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
