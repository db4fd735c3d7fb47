/*
 * Gives listeners the current software versions and whether dead-phone USB flashing should be
 * enabled. Recovery can start only when the list holds at least one item.
 */
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.OmsiRecovery.EventArgs
{
    public class RecoveryInfoChangedEventArgs : System.EventArgs
    {
        public RecoveryInfoChangedEventArgs(ICollection<SoftwareVersionItem> softwareVersions, bool enableUsbDeadPhoneFlashing)
        {
            if (softwareVersions == null)
            {
                throw new ArgumentNullException("softwareVersions");
            }

            // The collection is stored, not copied, so CanStartRecover reads its count at the
            // moment it is asked.
            SoftwareVersions = softwareVersions;
            EnableUsbDeadPhoneFlashing = enableUsbDeadPhoneFlashing;
        }

        public ICollection<SoftwareVersionItem> SoftwareVersions { get; private set; }

        public bool CanStartRecover
        {
            get
            {
                if (SoftwareVersions.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool EnableUsbDeadPhoneFlashing { get; private set; }
    }
}
