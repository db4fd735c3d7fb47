namespace Nokia.CareSuite.PlugIns.OmsiRecovery.RecoveryDialog
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    
    /// <summary>
    /// The message dialog shown to inform about the outcome of the recovery procedure
    /// </summary>
    public partial class MessageDialog : UI.Controls.CareSuiteForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MessageDialog"/> class
        /// </summary>
        /// <param name="message">
        /// The message to display.
        /// </param>
        /// <param name="icon">
        /// The icon to Display
        /// </param>
        public MessageDialog(string message, Image icon)
        {
            this.InitializeComponent();
            this.errorMessageLabel.Text = message;
            this.Text = Properties.Resources.Feature_DisplayName;
            this.errorPictureBox.Image = icon;
            this.Icon = Properties.Resources.UsbRecovery;
        }
        
        private void MessageDialog_Load(object sender, EventArgs e)
        {
            // Resizes the form by the gap between the label's preferred height and its current
            // height, so long messages are not clipped. Example: current 100, preferred 140 gives
            // a form 40 taller. The form's MinimumSize limits how far it can shrink.
            this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height + this.errorMessageLabel.GetPreferredSize(this.errorMessageLabel.Size).Height - this.errorMessageLabel.Size.Height);
        }

    }
}
