using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.OmsiRecovery.RecoveryDialog
{
    /// <summary>
    /// The exception/error dialog shown when the recovery procedure encounters an exception
    /// </summary>
    public partial class ExceptionDialog : UI.Controls.CareSuiteForm
    {
         /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionDialog"/> class
        /// </summary>
        /// <param name="message">
        /// The message to display.
        /// </param>
        /// <param name="exception">
        /// the <see cref="Exception"/> 
        /// </param>
        public ExceptionDialog(string message, Exception exception)
        {
            // InitializeComponent must run first: it creates the label, text box and picture box
            // that the following lines fill in.
            InitializeComponent();
            Exception = exception;
            errorMessageLabel.Text = message;
            // Only the message is shown here; the stack trace goes only to the clipboard. A null
            // exception throws at this line.
            this.exceptionTextBox.Text = Exception.Message;
            this.errorPictureBox.Image = Properties.Resources.Failed;
            this.Text = Properties.Resources.Feature_DisplayName;
            this.Icon = Properties.Resources.UsbRecovery;
        }
        
        private Exception Exception { get; set; }

        private static void CopyToClipboard(object value)
        {
            // Passing true keeps the text on the clipboard after this application exits.
            Clipboard.SetDataObject(value.ToString(), true);
        }
        
        private void OnCopyButtonClick(object sender, System.EventArgs e)
        {
            // Clipboard calls need a single-threaded apartment (STA) thread, so copy directly only
            // when the current thread already is one.
            if (System.Threading.Thread.CurrentThread.GetApartmentState().Equals(System.Threading.ApartmentState.STA))
            {
                CopyToClipboard(string.Format("{0}\r\n{1}", Exception.Message, Exception.StackTrace));
            }
            else
            {
                // Otherwise a short-lived STA thread does the copy. Join blocks the click handler
                // until that thread finishes.
                var clipboardThread = new System.Threading.Thread(CopyToClipboard);
                clipboardThread.SetApartmentState(System.Threading.ApartmentState.STA);
                clipboardThread.Start(string.Format("{0}\r\n{1}", Exception.Message, Exception.StackTrace));
                clipboardThread.Join();
            }
        }
    }
}
