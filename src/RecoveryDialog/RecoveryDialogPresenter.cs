namespace Nokia.CareSuite.PlugIns.OmsiRecovery.RecoveryDialog
{
    /// <summary>
    /// The presenter for updating fields based on status update events.
    /// </summary>
    /// <remarks>
    /// The presenter is the in between layer between the model and the view, updates field depending on input events through view or model.
    /// </remarks>
    public class RecoveryDialogPresenter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryDialogPresenter"/> class
        /// </summary>
        public RecoveryDialogPresenter(IRecoveryDialogView view, IRecoveryDialogModel model)
        {
            View = view;
            Model = model;
            // Subscribing in the constructor makes sure the view gets every event raised after
            // StartRecovery. These handlers are never removed.
            Model.ProgressChanged +=this.HandleModelProgressChanged;
            Model.RecoveryCompleted += this.HandleModelRecoveryCompleted;
        }
        
        IRecoveryDialogModel Model { get; set; }

        IRecoveryDialogView View { get; set; }

        /// <summary>
        /// Event handler for the Recovery recoveryDialogView load event
        /// </summary>
         public void HandleRecoveryDialogViewLoad()
        {
            // Recovery starts only when the view loads, not when the presenter is built.
            Model.StartRecovery();
        }

        /// <summary>
        /// Event handler for the recovery completed event
        /// </summary>
        private void HandleModelRecoveryCompleted(object sender, EventArgs.RecoveryCompletedEventArgs e)
        {
            // RecoveryError is null on success. The view keeps it so the caller can read the
            // outcome after the dialog closes.
            this.View.CloseRecoveryDialog(e.RecoveryError);
        }
        
        /// <summary>
        /// Event handler for the Recovery dialog model progress changed event
        /// </summary>
        private void HandleModelProgressChanged(object sender, EventArgs.ProgressChangedEventArgs e)
        {
            // The state is always Normal, and the percentage is passed on unchecked.
            this.View.SetOperationStatus(e.ProgressPercentage, e.Message, UI.Controls.ProgressBarState.Normal);
        }
    }
}
