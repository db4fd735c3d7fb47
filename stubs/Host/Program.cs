// The host stand-in program: it does the host's part for the Recovery plug-in and no more. It reads
// the data file named on its command line, creates the stand-in services, and shows the real
// OmsiRecoveryView below a bar that opens a product type and selects a connection.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.OmsiRecovery;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductSelection;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.Omsi.Data;
using Nokia.Omsi.Module.v20;

namespace RecoveryHost
{
    internal static class Program
    {
        private const string NoConnection = "No Connection";

        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("Usage: Host.exe <data file>");
                return 2;
            }

            var module = new OmsiModule(args[0]);
            var omsi = new OmsiLoader(module);
            var selectedProduct = new SelectedProduct();
            var selectedConnection = new SelectedConnection();
            var preferences = new FilePreferences(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RecoveryHost", "preferences.txt"));
            var view = new OmsiRecoveryView(
                selectedConnection, omsi, new ConsoleActionReporting(), omsi, selectedProduct, preferences);
            view.Dock = DockStyle.Fill;

            var productTypeBox = new TextBox { Name = "productTypeBox", Width = 120 };
            var openButton = new Button { Text = "Open Product", AutoSize = true };
            openButton.Click += (sender, e) => selectedProduct.Open(productTypeBox.Text);
            var connectionBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
            connectionBox.Items.Add(NoConnection);
            foreach (Connection connection in module.GetAllConnections())
            {
                connectionBox.Items.Add(connection.Id);
            }
            connectionBox.SelectedIndex = 0;
            connectionBox.SelectedIndexChanged += (sender, e) => selectedConnection.Select(
                connectionBox.SelectedIndex == 0 ? null : (string)connectionBox.SelectedItem);

            var hostBar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            hostBar.Controls.Add(new Label { Text = "Product type:", AutoSize = true, Anchor = AnchorStyles.Left });
            hostBar.Controls.Add(productTypeBox);
            hostBar.Controls.Add(openButton);
            hostBar.Controls.Add(connectionBox);

            var window = new Form { Text = view.PlugInName, ClientSize = new Size(640, 520) };
            window.Controls.Add(view);
            window.Controls.Add(hostBar);
            window.Shown += (sender, e) => ((IActivatable)view).Activate();
            window.FormClosed += (sender, e) => ((IActivatable)view).Deactivate();
            Application.Run(window);
            return 0;
        }
    }
}
