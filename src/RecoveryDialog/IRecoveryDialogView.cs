using System;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.OmsiRecovery.RecoveryDialog
{
    /// <summary>
    /// Indicates the interface implemented by the view for recovery dialog.
    /// </summary>
    public interface IRecoveryDialogView
    {
        /// <summary>
        /// Gets the recovery error
        /// </summary>
        Exception Error { get; }

        /// <summary>
        /// Sets the operation percentage and indicates its state
        /// </summary>
        /// <param name="progressPercentage">The progress Percentage.</param>
        /// <param name="message">The message. </param>
        /// <param name="progressState">State of the progress.</param>
        void SetOperationStatus(int progressPercentage, string message, ProgressBarState progressState);

        /// <summary>
        /// Closes the recovery dialog
        /// </summary>
        /// <param name="recoveryError"></param>
        void CloseRecoveryDialog(Exception recoveryError);
    }
}
