using System;
using System.Linq;
using Nokia.CareSuite.PlugIns.OmsiRecovery.Properties;
using Nokia.Omsi.Data;
using Nokia.CareSuite.PlugIns.OmsiRecovery.EventArgs;

namespace Nokia.CareSuite.PlugIns.OmsiRecovery
{
    /// <summary>
    /// Main presenter class for "Omsi Recovery"-feature.
    /// Coordinates the work between view and model, as well as handles few
    /// user actions from the view.
    /// </summary>
    internal sealed class OmsiRecoveryPresenter : IActivatable
    {
        private readonly IOmsiRecoveryView view;
        private readonly IOmsiRecoveryModel model;

        /// <summary>
        /// Constructor.
        /// </summary>
        public OmsiRecoveryPresenter(IOmsiRecoveryView view, IOmsiRecoveryModel model)
        {
            this.view = view;
            this.model = model;
        }

        /// <summary>
        /// Should the UpdateList method be autmatically executed when 
        /// connection is established.
        /// </summary>
        public bool AutoUpdateList
        {
            // The value lives in the model, so the presenter holds no state of its own for this
            // setting.
            get { return model.AutoUpdateList; }
            set { model.AutoUpdateList = value; }
        }

        #region Implementation of IActivatable

        /// <summary>
        /// Activates the model & starts to listen "RecoveryInfoChanged"-event.
        /// </summary>
        public void Activate()
        {
            // Subscribing before activating the model ensures an info change raised during
            // activation still reaches the view.
            model.RecoveryInfoChanged += HandleRecoveryInfoChanged;
            model.Activate();
        }

        /// <summary>
        /// Deactivates the model & stops listening "RecoveryInfoChanged"-event.
        /// </summary>
        public void Deactivate()
        {
            // The model is deactivated before unsubscribing, so any RecoveryInfoChanged raised
            // during deactivation still reaches the view.
            model.Deactivate();
            model.RecoveryInfoChanged -= HandleRecoveryInfoChanged;
        }

        #endregion

        #region Handling view events and user actions

        /// <summary>
        /// Tries to update phone's information (software versions etc.)
        /// If this fails this method shows an dialog box on the view,
        /// which will inform the user why the operation couldn't be started.
        /// </summary>
        public void HandleUpdateListButtonClick()
        {
            // A false result means the update could not be started, and the dialog asks the user
            // to open product selection first.
            if (!model.UpdateList(true))
            {
                view.ShowErrorDialog(Resources.OpenProductSelectionNeeded);
            }
        }

        /// <summary>
        /// First asks for user confirmation on the view. 
        /// If the user confirms, this method starts the operation.
        /// </summary>
        public void HandleStartButtonClick(FirmwareVersion firmwareVersion)
        {
            // The model's UpdatePhone method is passed as the action, so the recovery runs only if
            // the view invokes it after the user confirms.
            view.ShowRecoveryDialog(
                model.UpdatePhone,
                firmwareVersion,
                model.ModelName);
        }

        #endregion

        #region Handling completion of an operation

        /// <summary>
        /// Displays a result message for the user on the view and 
        /// sends a report.
        /// </summary>
        /// <param name="recoveryError">exception that was catched during the operation
        /// or null</param>
        public void HandleOperationCompleted(System.Exception recoveryError)
        {
            // A null error is the only success signal, and a report is sent on both paths, with
            // the error or null.
            if (recoveryError == null)
            {
                // File update succeeded.
                view.ShowSoftwareUpdateSucceeded(
                    Resources.OperationCompletedMessage_RecoveryCompleted,
                    true);

                model.PrepareAndSendReport(null);
            }
            else
            {
                // File update failed.
                view.ShowSoftwareUpdateFailed(
                    Resources.OperationCompletedMessage_RecoveryFailed,
                    recoveryError);

                model.PrepareAndSendReport(recoveryError);
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Handles changes in recovery information. Passes the data to the view.
        /// </summary>
        private void HandleRecoveryInfoChanged(
            object sender, 
            RecoveryInfoChangedEventArgs e)
        {
            // All three view updates come from the same event args, so versions and the two
            // recovery options stay consistent with one another.
            view.SetSoftwareVersions(e.SoftwareVersions);
            view.EnableRecovery(e.CanStartRecover);
            view.EnableUsbDeadPhoneRecovery(e.EnableUsbDeadPhoneFlashing);
        }

        #endregion
    }
}
