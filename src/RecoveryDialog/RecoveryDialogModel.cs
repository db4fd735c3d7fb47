using System;
using Nokia.CareSuite.PlugIns.OmsiRecovery.EventArgs;
using Nokia.Omsi;
using Nokia.Omsi.Data;
using Nokia.Omsi.Module.v20;

namespace Nokia.CareSuite.PlugIns.OmsiRecovery.RecoveryDialog
{
    /// <summary>
    /// The model for the recovery dialog.
    /// </summary>
    public class RecoveryDialogModel : IRecoveryDialogModel
    {
        private readonly FirmwareVersion firmwareVersion;
        private readonly string modelName;
        private readonly UpdatePhone phoneUpdater;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryDialogModel"/> class
        /// </summary>
        /// <param name="updatePhone">
        /// The software updater to use for the recovery
        /// </param>
        /// <param name="firmwareVersion">
        /// The <see cref="FirmwareVersion"/> to recover
        /// </param>
        /// <param name="modelName">
        /// The model name of the phone to recover.
        /// </param>
        public RecoveryDialogModel(UpdatePhone updatePhone, FirmwareVersion firmwareVersion, string modelName)
        {
            this.firmwareVersion = firmwareVersion;
            this.modelName = modelName;
            phoneUpdater = updatePhone;
        }

        /// <summary>
        /// Occurs when the progress of the recovery changes
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// Occurs when the recovery finishes
        /// </summary>
        public event EventHandler<RecoveryCompletedEventArgs> RecoveryCompleted;
        
        /// <summary>
        /// Starts the recovery
        /// </summary>
        public void StartRecovery()
        {
            // Subscribe before starting so early progress is not missed. The finally block in
            // HandleRecoveryCompleted removes the handler again.
            phoneUpdater.ProgressEvent += this.HandleRecoveryProgressEvent;
            // HandleRecoveryCompleted is the completion callback; this instance is passed as the
            // async state.
            phoneUpdater.BeginRefurbish(firmwareVersion, true, modelName, HandleRecoveryCompleted, this);
        }

        /// <summary>
        /// This may run on a worker thread, so RecoveryCompleted subscribers must marshal to the UI
        /// thread themselves.
        /// </summary>
        private void HandleRecoveryCompleted(IAsyncResult asyncResult)
        {
            bool ended = false;
            try
            {
                // EndRefurbish rethrows any failure of the operation. A failure is passed on as
                // the event's error; null means success. A subscriber's own exception is not
                // caught, so the event is never raised twice.
                phoneUpdater.EndRefurbish(asyncResult);
                ended = true;
                OnRecoveryCompleted(new RecoveryCompletedEventArgs(null));
            }
            catch (Exception exception) when (!ended)
            {
                OnRecoveryCompleted(new RecoveryCompletedEventArgs(exception));
            }
            finally
            {
                // Runs on both success and failure, but only after the RecoveryCompleted
                // subscribers have returned.
                phoneUpdater.ProgressEvent -= this.HandleRecoveryProgressEvent;
            }
        }
        
        private void HandleRecoveryProgressEvent(object sender, ProgressEventArgs e)
        {
            // The cast drops any fraction, so 42.9 becomes 42.
            OnProgressChanged(new ProgressChangedEventArgs((int)e.TotalActionProgress, e.ActivityName));
        }
        
        private void OnProgressChanged(ProgressChangedEventArgs e)
        {
            // Copying to a local keeps the null check and the call on the same delegate, even if a
            // handler is removed in between.
            var progressChanged = ProgressChanged;
            if (progressChanged != null)
            {
                progressChanged(this, e);
            }
        }
        
        private void OnRecoveryCompleted(RecoveryCompletedEventArgs e)
        {
            var recoveryCompleted = RecoveryCompleted;
            if (recoveryCompleted != null)
            {
                recoveryCompleted(this, e);
            }
        }
    }
}
