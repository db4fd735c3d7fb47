/*
 * Runs a delegate on the thread that owns a control, going through Invoke when the caller is on
 * another thread.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.OmsiRecovery
{
    public static class ControlExtensions
    {
        public static void InvokeIfNeeded(Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
            {
                // Invoke waits until the delegate has run, so anything the delegate sets is ready
                // when this returns.
                control.Invoke(new MethodInvoker(() => InvokeIfNeeded(control, method)));
            }
            else
            {
                method();
            }
        }
    }
}
