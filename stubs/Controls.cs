// Stand-in for the host's UI controls: plain Windows Forms subclasses that show what they are
// given, with no styling of their own.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public enum HeaderSectionStyle
    {
        Default
    }

    public enum ProgressBarState
    {
        Normal
    }

    public class CareSuiteButton : Button
    {
    }

    public class CareSuiteButtonPanel : Panel
    {
    }

    public class CareSuiteForm : Form
    {
    }

    public class CareSuiteDataGridView : DataGridView
    {
    }

    /// <summary>
    /// A plug-in's screen: a scrolling content panel above a button panel.
    /// </summary>
    public class PlugInArea : UserControl
    {
        protected Panel panel1;
        protected CareSuiteButtonPanel careSuiteButtonPanel;

        public PlugInArea()
        {
            panel1 = new Panel { Dock = DockStyle.Fill, Padding = new Padding(40, 30, 40, 0) };
            careSuiteButtonPanel = new CareSuiteButtonPanel { Dock = DockStyle.Bottom, Padding = new Padding(10) };
            Controls.Add(panel1);
            Controls.Add(careSuiteButtonPanel);
        }

        public string PlugInName { get; set; }
    }

    public class SectionHeader : Button
    {
        public bool IsExpanded { get; set; }

        public Color LineColor { get; set; }

        public HeaderSectionStyle Style { get; set; }
    }

    /// <summary>
    /// A section header above the overview text and the note.
    /// </summary>
    public class PlugInOverview : UserControl
    {
        private readonly Label overviewLabel = new Label { AutoSize = true, MaximumSize = new Size(560, 0) };
        private readonly Label noteLabel = new Label { AutoSize = true, MaximumSize = new Size(560, 0) };

        public PlugInOverview()
        {
            Header = new SectionHeader();
            InternalPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, FlowDirection = FlowDirection.TopDown };
            InternalPanel.Controls.Add(overviewLabel);
            InternalPanel.Controls.Add(noteLabel);
            Controls.Add(InternalPanel);
            Controls.Add(Header);
        }

        public SectionHeader Header { get; private set; }

        public Panel InternalPanel { get; private set; }

        public bool IsBusy { get; set; }

        public bool IsExpanded { get; set; }

        public HeaderSectionStyle SectionStyle { get; set; }

        public bool WarningVisible { get; set; }

        public string OverviewText
        {
            get { return overviewLabel.Text; }
            set { overviewLabel.Text = value; }
        }

        public string NoteText
        {
            get { return noteLabel.Text; }
            set { noteLabel.Text = value; }
        }
    }

    /// <summary>
    /// Holds a plug-in's property controls.
    /// </summary>
    public class PluginProperties : UserControl
    {
        public PluginProperties()
        {
            ControlsContainer = new Panel();
            Controls.Add(ControlsContainer);
        }

        public Panel ControlsContainer { get; private set; }

        /// <summary>
        /// Grows only: never smaller than the size it was given, whatever its contents ask for.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Size preferred = base.GetPreferredSize(proposedSize);
            return new Size(Math.Max(preferred.Width, Width), Math.Max(preferred.Height, Height));
        }
    }

    public class CareSuiteProgressBar : ProgressBar
    {
        public ProgressBarState ProgressBarState { get; set; }
    }

    /// <summary>
    /// A progress bar with its text shown below it.
    /// </summary>
    public class PlugInStatus : UserControl
    {
        public PlugInStatus()
        {
            var activityLabel = new Label { Dock = DockStyle.Top };
            ProgressBar = new CareSuiteProgressBar { Dock = DockStyle.Top };
            ProgressBar.TextChanged += (sender, e) => activityLabel.Text = ProgressBar.Text;
            Controls.Add(activityLabel);
            Controls.Add(ProgressBar);
        }

        public CareSuiteProgressBar ProgressBar { get; private set; }
    }
}

namespace Nokia.CareSuite.UI.Controls.Buttons
{
    public class CareSuiteCheckBox : CheckBox
    {
        public CareSuiteCheckBoxAdapter Adapter { get; set; }
    }

    /// <summary>
    /// The host's look for check boxes; the stand-in draws them as plain check boxes.
    /// </summary>
    public sealed class CareSuiteCheckBoxAdapter
    {
        public static readonly CareSuiteCheckBoxAdapter Instance = new CareSuiteCheckBoxAdapter();

        private CareSuiteCheckBoxAdapter()
        {
        }
    }
}

namespace Nokia.CareSuite.UI.Controls.Dialogs
{
    /// <summary>
    /// A dialog that follows a long-running operation.
    /// </summary>
    public class WorkerDialog : CareSuiteForm
    {
    }
}

namespace Nokia.CareSuite.UI.Controls.WarningDialog
{
    /// <summary>
    /// A modal warning: the message with an OK button.
    /// </summary>
    public class WarningDialog : CareSuiteForm
    {
        public WarningDialog(string message, MessageBoxButtons buttons)
        {
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, Padding = new Padding(10) });
            Controls.Add(okButton);
            AcceptButton = okButton;
            ClientSize = new Size(320, 110);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Warning";
        }
    }
}
