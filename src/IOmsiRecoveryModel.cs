using System;
using System.Collections.Generic;
using Nokia.CareSuite.PlugIns.OmsiRecovery.EventArgs;
using Nokia.Omsi;
using Nokia.Omsi.Module.v20;

namespace Nokia.CareSuite.PlugIns.OmsiRecovery
{
  /// <summary>
  /// Interface to expose methods to be used by the presenter for updating recovery data packages.
  /// </summary>
  internal interface IOmsiRecoveryModel : IActivatable
  {
    #region Events

    /// <summary>
    /// RecoveryInfoChanged event fired when recovery info was changed.
    /// </summary>
    event EventHandler<RecoveryInfoChangedEventArgs> RecoveryInfoChanged;

    #endregion

    #region Properties
    /// <summary>
    /// Gets the omsi interface for the connected phone.
    /// </summary>
    UpdatePhone UpdatePhone { get; }

    /// <summary>
    /// Gets the model name of the connected phone.
    /// </summary>
    string ModelName { get; }

    /// <summary>
    ///  Gets or sets a value indicating whether the installable data packages should automatically be updated or not.
    /// </summary>
    bool AutoUpdateList { get; set; }

    #endregion

    /// <summary>
    /// Update the list of installable data packages.
    /// </summary>
    /// <param name="fullUpdate">Will request the OMSI to send a full full list of data packages</param>
    /// <returns><see langword="True" /> if data package list was updated, otherwise <see langword="false" />/</returns>
    bool UpdateList(bool fullUpdate);

    /// <summary>
    /// Prepares and sends a report
    /// </summary>
    /// <param name="operationCompletedException">
    /// A exception representing the reason for a failing operation <see langword="null" /> if the operation did not fail.
    /// </param>
    void PrepareAndSendReport(Exception operationCompletedException);    
  }

  /// <summary>
  /// With no access modifier this interface is internal, like IOmsiRecoveryModel, so it can only be
  /// implemented inside this assembly. SetSoftwareVersions receives the SoftwareVersionItem
  /// collection to list. EnableRecovery and EnableUsbDeadPhoneRecovery are separate switches even
  /// though their summaries read alike. The failure method takes the exception itself, so details
  /// beyond the message stay available.
  /// </summary>
  interface IOmsiRecoveryView
  {
        /// <summary>
        /// Sets the software versions grid
        /// </summary>
        /// <param name="softwareVersionsCollection">
        /// The software versions collection
        /// </param>
        void SetSoftwareVersions(ICollection<SoftwareVersionItem> softwareVersionsCollection);

        /// <summary>
        /// Enable or disables Recovery
        /// </summary>
        /// <param name="enabled">true or false</param>
        void EnableRecovery(bool enabled);

        /// <summary>
        /// Enable or disables Recovery
        /// </summary>
        /// <param name="enabled">true or false</param>
        void EnableUsbDeadPhoneRecovery(bool enabled);

        /// <summary>
        /// Show sa error dialog
        /// </summary>
        /// <param name="message"></param>
        void ShowErrorDialog(string message);

        /// <summary>
        /// Show thw recovery dialog
        /// </summary>
        /// <param name="updatePhone">
        /// The update Phone.
        /// </param>
        /// <param name="firmwareVersion">
        /// The firmware version.
        /// </param>
        /// <param name="modelName">
        /// The model Name
        /// </param>
        void ShowRecoveryDialog(UpdatePhone updatePhone, Omsi.Data.FirmwareVersion firmwareVersion, string modelName);

        /// <summary>
        /// Shows software update succeeded dialog
        /// </summary>
        /// <param name="message"></param>
        /// <param name="success"></param>
        void ShowSoftwareUpdateSucceeded(string message, bool success);

        /// <summary>
        /// Shows software update failed dialog
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        void ShowSoftwareUpdateFailed(string message, Exception exception);
  }
}
