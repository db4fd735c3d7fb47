/*
 * A text column whose header can carry a filter control, either a borderless text box or a
 * drop-down list, chosen by FilterType. The column owns that control: it creates it, adds it to
 * the grid's child controls when the column joins a grid, and moves it when the column moves to
 * another grid. It removes and disposes the control when the type changes.
 * CustomPaintedColumnHeaderCell reads FilterControl and FilterType while painting the header to
 * size and place the control, so the column itself never positions it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.OmsiRecovery;

namespace Nokia.CareSuite.PlugIns.OmsiRecovery.Controls
{
    public class DataGridViewFilteredColumn : DataGridViewTextBoxColumn
    {
        public enum Filter
        {
            None,
            TextBoxLikeFilter,
            ComboBoxLikeFilter
        }

        private Filter filterType;
        private Control filterControl;
        /// <summary>
        /// Holds the grid the control was last added to. OnDataGridViewChanged needs it because by
        /// the time that runs, DataGridView already points at the new grid or at null.
        /// </summary>
        private DataGridView previousDataGridView;

        public DataGridViewFilteredColumn()
        {
            // The custom header is installed before the control is built so that it is the header
            // that places the control. With the default type None, no control is created here.
            HeaderCell = new CustomPaintedColumnHeaderCell();            
            ApplyHeaderCell();
        }

        [Category("Filter")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Filter FilterType
        {
            get
            {
                return filterType;
            }
            set
            {
                filterType = value;
                // Changing the type replaces the control: the old one is removed from the grid and
                // disposed, and a new one created and added.
                ApplyHeaderCell();
            }
        }

        [Browsable(false)]
        [Category("Filter")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control FilterControl
        {
            get
            {
                // Null when FilterType is None. Every set of FilterType creates a new instance, so
                // a reference held across a type change points at a disposed control.
                return filterControl;
            }
        }

        public override object Clone()
        {
            DataGridViewFilteredColumn clone = (DataGridViewFilteredColumn)base.Clone();
            // Setting the type through the property gives the clone its own new filter control
            // rather than sharing this column's control.
            clone.FilterType = filterType;
            return clone;
        }

        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
            // The control is removed from the old grid first, then the new grid is recorded and
            // the control attached to it. If the column has left its grid, DataGridView is null
            // and attaching does nothing.
            DetachFilterControl(previousDataGridView);
            previousDataGridView = DataGridView;
            AttachFilterControl();
        }

        private Control CreateFilterControl()
        {

            if (FilterType == Filter.TextBoxLikeFilter)
            {
                // Borderless because the header cell draws the frame and the fill around it.
                FlatTextBox textBox = new FlatTextBox
                       {
                           BorderStyle = BorderStyle.None,
                           Font =
                               new Font(new FontFamily("Arial"), 12, FontStyle.Regular,
                                        GraphicsUnit.Pixel, 0)
                       };
                // When the period key is pressed, the selection is replaced by a dot written
                // directly into Text. For example, "1234" with the caret at 2 becomes "12.34" with
                // the caret at 3.
                textBox.KeyDown += (sender, args) =>
                       {
                           TextBox filterTextBox = (TextBox)sender;
                           // Any other key goes through the text box's normal handling.
                           if ((args.KeyCode & Keys.KeyCode) != Keys.OemPeriod)
                           {
                               return;
                           }
                           int selectionStart = filterTextBox.SelectionStart;
                           string text = filterTextBox.Text;
                           filterTextBox.Text = string.Format("{0}{1}{2}",
                                                              text.Substring(0, filterTextBox.SelectionStart),
                                                              ".",
                                                              text.Substring(filterTextBox.SelectionStart + filterTextBox.SelectionLength));
                           // The caret is placed just after the inserted dot, and the key's own
                           // character is dropped so that the dot is not typed twice.
                           filterTextBox.SelectionStart = selectionStart + 1;
                           args.SuppressKeyPress = true;
                       };
                return textBox;
            }
            else if (FilterType == Filter.ComboBoxLikeFilter)
            {
                // DropDownList only lets the user pick an item, not type one, and the column adds
                // no items itself.
                return new FlatComboBox
                       {
                           DropDownStyle = ComboBoxStyle.DropDownList,
                           FlatStyle = FlatStyle.Flat,
                           Font =
                               new Font(new FontFamily("Arial"), 9, FontStyle.Regular,
                                        GraphicsUnit.Pixel, 0)
                       };                                                                                                          
            }
            // None gives no control, and the header cell and the attach and detach methods treat
            // that as nothing to do.
            return null;
        }

        private void AttachFilterControl()
        {
            DataGridView dataGridView = DataGridView;
            if (filterControl != null && dataGridView != null)
            {
                // Keeps the control from being added twice when attach runs again for the same
                // grid.
                if (!dataGridView.Contains(filterControl))
                {
                    dataGridView.Controls.Add(filterControl);
                }
            }
        }

        private void DetachFilterControl()
        {
            DetachFilterControl(DataGridView);
        }

        /// <summary>
        /// Takes the grid as a parameter so OnDataGridViewChanged can detach from the grid the
        /// column has just left.
        /// </summary>
        private void DetachFilterControl(DataGridView dataGridView)
        {
            if (filterControl != null && dataGridView != null)
            {
                dataGridView.Controls.Remove(filterControl);
            }
        }

        private void ApplyHeaderCell()
        {
            // The control is detached before it is disposed, so the grid does not keep a disposed
            // child. The old control is gone before the new one is created and attached.
            DetachFilterControl();
            if (filterControl != null)
            {
                filterControl.Dispose();
            }
            filterControl = CreateFilterControl();
            AttachFilterControl();
        }
    }
}
