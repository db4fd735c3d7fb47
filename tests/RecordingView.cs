using System;
using System.Collections.Generic;
using Nokia.CareSuite.PlugIns.OmsiRecovery;
using Nokia.Omsi.Data;
using Nokia.Omsi.Module.v20;

namespace Tests
{
    /// <summary>
    /// Records the messages that the presenter shows on its view.
    /// </summary>
    internal sealed class RecordingView : IOmsiRecoveryView
    {
        /// <summary>
        /// The test reads this list directly and compares it to expected messages; List.Add also
        /// stores null, so a null message still counts.
        /// </summary>
        public readonly List<string> Messages = new List<string>();

        public void SetSoftwareVersions(ICollection<SoftwareVersionItem> softwareVersionsCollection)
        {
        }

        public void EnableRecovery(bool enabled)
        {
        }

        public void EnableUsbDeadPhoneRecovery(bool enabled)
        {
        }

        public void ShowErrorDialog(string message)
        {
            Messages.Add(message);
        }

        public void ShowRecoveryDialog(UpdatePhone updatePhone, FirmwareVersion firmwareVersion, string modelName)
        {
        }

        /// <summary>
        /// The success flag is dropped, so this list alone can't tell success messages from other
        /// messages.
        /// </summary>
        public void ShowSoftwareUpdateSucceeded(string message, bool success)
        {
            Messages.Add(message);
        }

        /// <summary>
        /// Only the message is kept; the exception is not recorded.
        /// </summary>
        public void ShowSoftwareUpdateFailed(string message, Exception exception)
        {
            Messages.Add(message);
        }
    }
}
