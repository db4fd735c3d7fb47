namespace Nokia.CareSuite.PlugIns.OmsiRecovery.RecoveryDialog
{
    using System;
    using System.Windows.Forms;
    using UI.Controls;

    /// <summary>
    /// A recovery dialog for control recovery of dead phones
    /// </summary>
    public partial class RecoveryDialogView : UI.Controls.Dialogs.WorkerDialog, IRecoveryDialogView
    {
        /// <summary>
        /// The constructor builds its own model and presenter from the phone, firmware and model
        /// name, so the dialog needs no other wiring.
        /// </summary>
        public RecoveryDialogView(
            Nokia.Omsi.Module.v20.UpdatePhone updatePhone,Nokia.Omsi.Data.FirmwareVersion firmwareVersion, string modelName)
        {
            var model = new RecoveryDialogModel(updatePhone, firmwareVersion, modelName);
            this.Presenter = new RecoveryDialogPresenter(this, model);
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the error
        /// </summary>
        public Exception Error { get; set; }

        private RecoveryDialogPresenter Presenter { get; set; }

        public void SetOperationStatus(int progressPercentage, string message, ProgressBarState progressState)
        {
            if (InvokeRequired)
            {
                // Invoke blocks the calling worker thread until the UI thread has applied the
                // update.
                Invoke(new SetOperationStatusCallback(this.SetOperationStatus), new object[] { progressPercentage, message, progressState });
            }
            else
            {
                this.plugInStatus.ProgressBar.Value = progressPercentage;
                this.plugInStatus.ProgressBar.ProgressBarState = progressState;
                this.plugInStatus.ProgressBar.Text = message;
            }
        }
        
        public void CloseRecoveryDialog(Exception recoveryError)
        {
            // Error must be set and the form closed on the UI thread, so calls from other
            // threads are re-invoked there.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { this.CloseRecoveryDialog(recoveryError); }));
            }
            else
            {
                // Error is set before Close, so whoever showed the dialog finds it set once the
                // dialog has closed.
                Error = recoveryError;
                this.Close();
            }
        }
        
        private void HandleRecoveryDialogViewLoad(object sender, EventArgs e)
        {
            Presenter.HandleRecoveryDialogViewLoad();
        }

        private delegate void SetOperationStatusCallback(int progressPercentage, string message, ProgressBarState progressState);
    }
}
