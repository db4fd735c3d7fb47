/*
 * A combo box drawn flat and double-buffered, repainted in full on every resize.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.OmsiRecovery.Controls
{
    public sealed class FlatComboBox : ComboBox
    {
        public FlatComboBox()
        {
            DoubleBuffered = true;
            FlatStyle = FlatStyle.Flat;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }
    }
}
