/*
 * A text box with double buffering that repaints in full on resize.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.OmsiRecovery.Controls
{
    public sealed class FlatTextBox : TextBox
    {
        public FlatTextBox()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }
    }
}
