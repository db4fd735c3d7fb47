using System;
using Nokia.CareSuite.PlugIns.OmsiRecovery.EventArgs;

namespace Nokia.CareSuite.PlugIns.OmsiRecovery.RecoveryDialog
{
    /// <summary>
    /// Public interface models view type updates
    /// </summary>
    public interface IRecoveryDialogModel
    {
        event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// Event handler for the recovery completed event
        /// </summary>
        event EventHandler<RecoveryCompletedEventArgs> RecoveryCompleted;

        /// <summary>
        /// Returns without waiting; ProgressChanged and RecoveryCompleted report progress and
        /// outcome, possibly from another thread.
        /// </summary>
        void StartRecovery();
    }
}
