/*
 * Carries the outcome of a recovery as an exception, stored as given, null included.
 */
using System;

namespace Nokia.CareSuite.PlugIns.OmsiRecovery.EventArgs
{
    public class RecoveryCompletedEventArgs : System.EventArgs
    {
        public RecoveryCompletedEventArgs(Exception exception)
        {
            RecoveryError = exception;
        }

        public Exception RecoveryError { get; private set; }
    }
}
