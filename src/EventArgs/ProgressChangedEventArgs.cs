/*
 * Carries a progress percentage and a message, both checked when the object is built so handlers
 * can rely on them.
 */
using System;
using Nokia.CareSuite.PlugIns.OmsiRecovery.Properties;

namespace Nokia.CareSuite.PlugIns.OmsiRecovery.EventArgs
{
    public class ProgressChangedEventArgs : System.EventArgs
    {
        public ProgressChangedEventArgs(int progressPercentage, string message)
        {
            // 0 and 100 are both accepted. For example, 101 or -1 throws ArgumentException naming
            // progressPercentage.
            if (progressPercentage < 0 || 100 < progressPercentage)
            {
                throw new ArgumentException(Resources.ArgumentException_ProgressPercentageMustBeBetween0and100,
                                            "progressPercentage");
            }
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            ProgressPercentage = progressPercentage;
            Message = message;
        }

        public int ProgressPercentage { get; private set; }

        public string Message { get; private set; }
    }
}
