/*
 * Paints a grid column header that can hold a filter control supplied by its
 * DataGridViewFilteredColumn. It draws the background, border and text, then its own sort arrow,
 * and finally places the filter control in the lower part of the header and frames it. The two
 * private properties look up the owning column on each call, so a header on any other column type,
 * or one not yet in a grid, acts as if it had no filter. The control's size and position are set
 * while painting, so they follow the column's bounds each time the header is repainted.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.OmsiRecovery.Controls
{
    public class CustomPaintedColumnHeaderCell : DataGridViewColumnHeaderCell
    {
        /// <summary>
        /// Null when the cell is not in a grid, has no column index yet (-1), or belongs to a
        /// column that is not a DataGridViewFilteredColumn.
        /// </summary>
        private Control FilterControl
        {
            get
            {
                DataGridView dataGridView = DataGridView;
                if (dataGridView != null && ColumnIndex >= 0)
                {
                    DataGridViewFilteredColumn col = dataGridView.Columns[ColumnIndex] as DataGridViewFilteredColumn;
                    if (col != null)
                    {
                        return col.FilterControl;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Uses the same lookup as FilterControl and falls back to None in the same cases.
        /// </summary>
        private DataGridViewFilteredColumn.Filter FilterType
        {
            get
            {
                DataGridView dataGridView = DataGridView;
                if (dataGridView != null && ColumnIndex >= 0)
                {
                    DataGridViewFilteredColumn col = dataGridView.Columns[ColumnIndex] as DataGridViewFilteredColumn;
                    if (col != null)
                    {
                        return col.FilterType;
                    }
                }
                return DataGridViewFilteredColumn.Filter.None;
            }
        }

        protected override void Paint(Graphics graphics,
                                      Rectangle clipBounds,
                                      Rectangle cellBounds,
                                      int rowIndex,
                                      DataGridViewElementStates dataGridViewElementState,
                                      object value,
                                      object formattedValue,
                                      string errorText,
                                      DataGridViewCellStyle cellStyle,
                                      DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                      DataGridViewPaintParts paintParts)
        {
            // Read once so that both filter branches below work on the same control.
            Control filterControl = FilterControl;
            
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value,
                       formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.Background);
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value,
                       formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.Border);
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value,
                       formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.ContentForeground);
            if (filterControl != null)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value,
                       formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value,
                           formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.All);
            }
            // The arrow is drawn only when the column is more than 15 px wider than its header
            // text, measured in the grid's font, which leaves room beside the text. For example, a
            // 100 px column with 90 px of text gets no arrow.
            SizeF headerTextSize = graphics.MeasureString(OwningColumn.HeaderText, DataGridView.Font);
            if ((OwningColumn.Width - headerTextSize.Width) > 15)
            {
                if (SortGlyphDirection == SortOrder.Ascending)
                {
                    // A 12x12 flat arrow whose left edge is 17 px in from the cell's right edge,
                    // leaving a 5 px margin. It sits 3 px from the top of the drawing surface, not
                    // from the top of cellBounds.
                    ControlPaint.DrawScrollButton(
                            graphics,
                            new Rectangle(cellBounds.Location.X + cellBounds.Width - 17, 3, 12, 12),
                            ScrollButton.Up,
                            ButtonState.Flat);
                }
                else if (SortGlyphDirection == SortOrder.Descending)
                {
                    // Placed like the ascending arrow, but pointing down.
                    ControlPaint.DrawScrollButton(
                            graphics,
                            new Rectangle(cellBounds.Location.X + cellBounds.Width - 17, 3, 12, 12),
                            ScrollButton.Down,
                            ButtonState.Flat);
                }
            }

            if (filterControl != null)
            {
                DataGridViewFilteredColumn.Filter filterType = FilterType;
                if (filterType == DataGridViewFilteredColumn.Filter.TextBoxLikeFilter)
                {
                    // The box is 7 px narrower than the header.
                    filterControl.Size = new Size(cellBounds.Width - 7, filterControl.Height);
                    // The box's left edge is 3 px in from the cell and its bottom is 8 px above
                    // the cell's bottom. For example, a header whose bottom is at 40 with a 14 px
                    // box puts the box at Y 18.
                    filterControl.Location = new Point(cellBounds.Location.X + 3, cellBounds.Bottom - filterControl.Height - 8);
                    // The frame reaches 1 px past the box on the left and right, 3 px above it and
                    // 4 px below it (height +7). Its inside is then filled with the box's back
                    // colour so the borderless text box looks like a taller field.
                    Rectangle borderRect = new Rectangle(filterControl.Location.X - 1, filterControl.Location.Y - 3, filterControl.Bounds.Width + 2, filterControl.Bounds.Height + 7);
                    // Inset by 1 px on every side so the fill does not cover the border just
                    // drawn.
                    Rectangle backgroundRect = new Rectangle(borderRect.X + 1, borderRect.Y + 1, borderRect.Width - 2, borderRect.Height - 2);
                    ControlPaint.DrawBorder(graphics, borderRect, DataGridView.GridColor, ButtonBorderStyle.Solid);
                    using (SolidBrush background = new SolidBrush(filterControl.BackColor))
                    {
                        graphics.FillRectangle(background, backgroundRect);
                    }
                }
                else if (filterType == DataGridViewFilteredColumn.Filter.ComboBoxLikeFilter)
                {
                    filterControl.Size = new Size(Size.Width - 7, Size.Height);
                    // The box's bottom sits 5 px above the cell's bottom. The frame drawn next is
                    // a 1 px outline 1 px outside the box on every side, with no fill.
                    filterControl.Location = new Point(cellBounds.Location.X + 3, cellBounds.Bottom - filterControl.Height - 5);
                    Rectangle borderRect = new Rectangle(filterControl.Location.X - 1, filterControl.Location.Y - 1, filterControl.Bounds.Width + 2, filterControl.Bounds.Height + 2);
                    ControlPaint.DrawBorder(graphics, borderRect, DataGridView.GridColor, ButtonBorderStyle.Solid);
                }
            }
        }
    }
}
