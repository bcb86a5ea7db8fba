/*
 * Implements a hand-drawn, scrollable text grid. Cell text, per-cell read-only flags and per-cell
 * color codes are kept in arrays that the GridSize setter reallocates; header texts and column
 * widths are kept separately. OnPaint uses the scroll bar values as offsets and draws, in layers,
 * the headers, the visible rows and selection, the grid lines, a frozen block of leading columns
 * and the border, then raises AddPaint. Mouse handlers resize columns by dragging header
 * separators and pick a row and column. Editing goes through virtual hooks (beginEdit, endEdit,
 * placeEditCell, focusEditCell) that do nothing in the base class and are meant to be overridden;
 * showEditCell and moveEditCell call them in a fixed order. UpdateScrollBars must run after any
 * change to size, row count or column widths, because painting and hit testing read the bar
 * values.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace LorreTia
{
   public class DSGridViewBase : UserControl
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      protected Container components; 
      /// <summary>
      /// Cell texts indexed as [column, row], the opposite order to headers. It stays null until
      /// GridSize is set; until then the zero column and row counts make every bounds check fail,
      /// so the array is never touched.
      /// </summary>
      protected string[ , ] data;
      /// <summary>
      /// Header texts indexed as [headerRow, column]. GridSize and HeaderRows rebuild this array
      /// with Array.Copy, which treats both arrays as flat row-major sequences. So when the column
      /// count changes, texts keep their flat order, not their (row, column) place. Example: 2
      /// header rows going from 3 columns to 2 turns flat [a,b,c,d,e,f] into rows [a,b] and [c,d].
      /// </summary>
      protected string[ , ] headers = new string[0, 0];
      protected string[ , ] fronters = new string[0, 0];
      /// <summary>
      /// Per-cell flag indexed [column, row]; true means showEditCell places no edit box. GridSize
      /// resets every cell to true, so a derived class must clear the flags with setReadOnly after
      /// each resize.
      /// </summary>
      protected bool[ , ] ReadOnly;
      /// <summary>
      /// Pixel width of each column. Columns added by GridSize start at 0, so they stay invisible
      /// until setColumnWidth is called or the user drags them wider.
      /// </summary>
      protected int[] columnWidth = new int[0];
      protected int columns;
      protected int rows;
      /// <summary>
      /// Number of header rows drawn above the data. Every vertical pixel calculation (painting,
      /// hit testing, edit box placement) offsets data rows by this many rowHeight units.
      /// </summary>
      protected int pHeadRows = 1;
      /// <summary>
      /// Number of leading columns that OnPaint redraws without horizontal scrolling, on top of the
      /// scrolled content.
      /// </summary>
      protected int pFrontCols;
      /// <summary>
      /// Mapped to a pixel inset by BorderWidth: 0, 1 or 2.
      /// </summary>
      BorderStyle borderStyle;
      /// <summary>
      /// The four text colors are picked by each cell's pTextColors code. Codes 2 to 4 select
      /// colors 2 to 4 with a bold font; any other code uses color 1 with the regular font.
      /// </summary>
      protected System.Drawing.Color pTextColor1 = SystemColors.WindowText;
      protected System.Drawing.Color pTextColor2 = System.Drawing.Color.Red;
      protected System.Drawing.Color pTextColor3 = System.Drawing.Color.Green;
      protected System.Drawing.Color pTextColor4 = System.Drawing.Color.Yellow;
      protected System.Drawing.Color pHeaderBGColor = SystemColors.Control;
      protected System.Drawing.Color pHeaderTextColor = SystemColors.ControlText;
      protected System.Drawing.Color pFronterBGColor = SystemColors.Control;
      protected System.Drawing.Color pFronterTextColor = SystemColors.ControlText;
      protected System.Drawing.Color pFronterLineColor = SystemColors.Window;
      protected System.Drawing.Color pSelectedColor = System.Drawing.Color.Red;
      protected System.Drawing.Color pSelectedTextColor = System.Drawing.Color.White;
      /// <summary>
      /// Per-cell color code indexed [column, row]; GridSize fills it with 1. Values are not range
      /// checked, and only 2, 3 and 4 change how a cell is drawn.
      /// </summary>
      protected int[ , ] pTextColors;

      /// <summary>
      /// Raised by OnSelectedRowChanged after auto-scrolling, both on mouse selection and when the
      /// SelectedRow setter is used.
      /// </summary>
      public event EventHandler SelectedRowChanged;

      
      /// <summary>
      /// Number of whole data rows that fit below the header rows. It is recomputed in GridSize and
      /// UpdateScrollBars and is used as the vertical LargeChange and for auto-scrolling.
      /// </summary>
      int rowsVisible;
      /// <summary>
      /// -1 means no row is selected; OnMouseDown also sets it to -1 when the click falls below the
      /// last row.
      /// </summary>
      int selectedRow = -1;
      int selectedColumn = -1;
      int rowHeight = 20;
      /// <summary>
      /// Vertical padding, in pixels, from a row's top to where its text starts.
      /// </summary>
      int rowOffset = 2;
      /// <summary>
      /// Only RowSelect and CellSelect are handled when painting: RowSelect highlights the whole
      /// selected row, CellSelect only the cell at selectedColumn.
      /// </summary>
      SelectionModeType selectMode;
      bool selectRowEnabled = true;
      /// <summary>
      /// showEditCell does nothing while this is false; in the code shown it is changed only
      /// through the IsEdited property.
      /// </summary>
      bool isEdited;
      bool resizeColumns = true;
      HScrollBar hScrollBar;
      VScrollBar vScrollBar;
      /// <summary>
      /// When false, the bar is hidden and disabled by UpdateScrollBars, and BoxHeight or BoxWidth
      /// stops subtracting the bar's size.
      /// </summary>
      bool hScrollbarUsed = true;
      bool vScrollbarUsed = true;

      // Adjusting column width.
      int adjustingColumn = -1;
      /// <summary>
      /// Mouse X and column width recorded when a separator drag starts; all three fields are -1
      /// when no drag is in progress. During the drag, new width = initial width + (current X -
      /// initial X). Example: width 80 pressed at X 200 becomes 110 at X 230, and max(0, -20) = 0
      /// at X 100.
      /// </summary>
      int adjustingInitialMouseX = -1;
      int adjustingInitialColumnWidth = -1;

      /// <summary>
      /// Raised at the very end of OnPaint with the same PaintEventArgs, so subscribers draw on top
      /// of the finished grid.
      /// </summary>
      public event DSPaintEventHandler AddPaint;

      #region constructor/destructor
      /// <summary>
      /// UserPaint, AllPaintingInWmPaint and DoubleBuffer together make OnPaint draw everything
      /// into an off-screen buffer without a separate background erase, which is why OnPaint fills
      /// its own background first.
      /// </summary>
      public DSGridViewBase()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
         SetStyle(ControlStyles.UserPaint, true);
         SetStyle(ControlStyles.AllPaintingInWmPaint, true);
         SetStyle(ControlStyles.DoubleBuffer, true);
      }
      #endregion

      #region properties

      [Category("Layout")]
      public virtual Size GridSize
      {
         get { return new Size(columns, rows); }
         // A negative width or height is ignored. Otherwise the data, ReadOnly and pTextColors
         // arrays are rebuilt, so every cell text, flag and color is lost even when the size is
         // unchanged. Widths of surviving columns are kept, and headers are carried over in flat
         // order.
         set
         {
            // Check for valid value.
            if (value.Width >= 0 && value.Height >= 0)
            {
               // Set new size.
               columns = value.Width;
               rows = value.Height;

               // Reallocate text data internal array.
               data = new string[columns, rows];
               ReadOnly = new bool[columns, rows];

               // Mark all cells as read-only.
               for (int i = 0; i < columns; i++)
               {
                  for (int u = 0; u < rows; u++)
                  {
                     ReadOnly[i, u] = true;
                  }
               }

               // Reallocate text colors internal array
               pTextColors = new int[columns, rows];

               // Initialize all cells with the default text color.
               for (int i = 0; i < columns; i++)
               {
                  for (int u = 0; u < rows; u++)
                  {
                     pTextColors[i, u] = 1;
                  }
               }

               // Initialize new widths by setting the default value to zero.
               int[] newWidths = new int[columns];
               Array.Copy(columnWidth, newWidths, Math.Min(columnWidth.Length, newWidths.Length));
               columnWidth = newWidths;

               // Initialize headers
               string[ , ] newHeaders = new string[pHeadRows, columns];
               Array.Copy(headers, newHeaders, Math.Min(headers.Length, newHeaders.Length));
               headers = newHeaders;

               // Update scroll bars.
               rowsVisible = (BoxHeight - 2 * BorderWidth) / rowHeight - HeaderRows;
               if (rowsVisible < 0)
               {
                  rowsVisible = 0;
               }
               // A provisional range; UpdateScrollBars below sets Maximum to rows again whenever
               // rows exceed rowsVisible.
               vScrollBar.Maximum = (rows < rowsVisible) ? rows : (rows - rowsVisible);
               vScrollBar.LargeChange = rowsVisible;
               UpdateScrollBars();
            }
         }
      }

      [Category("Layout")]
      public int HeaderRows
      {
         get { return pHeadRows; }
         // No range check is made. The headers array is resized to the new row count, with new
         // header rows holding null texts. rowsVisible and the scroll bars are not recalculated
         // here; they catch up on the next UpdateScrollBars, for example on resize.
         set
         {
            pHeadRows = value;
            string[ , ] newHeaders = new string[pHeadRows, columns];
            Array.Copy(headers, newHeaders, Math.Min(headers.Length, newHeaders.Length));
            headers = newHeaders;
         }
      }

      [Category("Layout")]
      public int FrontCols
      {
         get { return pFrontCols; }
         set
         {
            // Stored only; OnPaint reads it on the next repaint, and the frozen area is drawn only
            // while columns >= FrontCols.
            pFrontCols = value;
         }
      }

      [Category("Layout")]
      public bool ResizeColumns
      {
         get { return resizeColumns; }
         set { resizeColumns = value; }
      }

      [Category("Layout")]
      public SelectionModeType SelectionMode
      {
         get { return selectMode; }
         set
         {
            selectMode = value;
         }
      }

      [Category("Layout")]
      public bool ScrollbarH
      {
         get { return hScrollbarUsed; }
         // Takes effect the next time UpdateScrollBars runs, since it changes BoxHeight and the
         // bar's visibility there.
         set { hScrollbarUsed = value; }
      }

      [Category("Layout")]
      public bool ScrollbarV
      {
         get { return vScrollbarUsed; }
         set { vScrollbarUsed = value; }
      }
      #endregion

      #region size of boxArea

      /// <summary>
      /// Height available to rows, excluding the horizontal bar when it is in use. Row loops stop
      /// at this value, and it feeds rowsVisible.
      /// </summary>
      int BoxHeight
      {
         get
         {
            if (ScrollbarH)
               return Height - hScrollBar.Height;
            else
               return Height;
         }
      }

      /// <summary>
      /// Width of the drawing area, excluding the vertical bar when it is in use. It is used to
      /// clip the edit box and as the horizontal scroll reference.
      /// </summary>
      int BoxWidth
      {
         get
         {
            if (ScrollbarV)
               return Width - vScrollBar.Width;
            else
               return Width;
         }
      }
      #endregion

      #region properties

      [Category("Layout")]
      public int RowHeight
      {
         get { return rowHeight; }
         set
         {
            // Zero or negative values are ignored, which keeps the divisions by rowHeight in
            // rowsVisible and OnMouseDown defined. Scroll bars are not updated until the next
            // UpdateScrollBars.
            if (value > 0)
            {
               rowHeight = value;
            }
         }
      }

      [Category("Appearance")]
      public BorderStyle BorderStyle
      {
         get { return borderStyle; }
         // Stored without repainting or repositioning the scroll bars; the new inset applies on
         // the next UpdateScrollBars and paint.
         set { borderStyle = value; }
      }

      [Browsable(false)]
      public int BorderWidth
      {
         get
         {
            // Pixel inset used as the starting x of the first column and as the margin for placing
            // the scroll bars.
            switch (borderStyle)
            {
               case BorderStyle.None:
                  return 0;
               case BorderStyle.FixedSingle:
                  return 1;
               case BorderStyle.Fixed3D:
                  return 2;
            }
            return 0;
         }
      }

      [Category("Appearance")]
      public System.Drawing.Color TextColor1
      {
         get { return this.pTextColor1; }
         set { this.pTextColor1 = value; }
      }

      [Category("Appearance")]
      public System.Drawing.Color TextColor2
      {
         get { return this.pTextColor2; }
         set { this.pTextColor2 = value; }
      }

      [Category("Appearance")]
      public System.Drawing.Color TextColor3
      {
         get { return this.pTextColor3; }
         set { this.pTextColor3 = value; }
      }

      [Category("Appearance")]
      public System.Drawing.Color TextColor4
      {
         get { return this.pTextColor4; }
         set { this.pTextColor4 = value; }
      }


      [Category("Appearance")]
      public System.Drawing.Color HeaderBGColor
      {
         get { return this.pHeaderBGColor; }
         set { this.pHeaderBGColor = value; }
      }

      [Category("Appearance")]
      public System.Drawing.Color HeaderTextColor
      {
         get { return this.pHeaderTextColor; }
         set { this.pHeaderTextColor = value; }
      }

      [Category("Appearance")]
      public System.Drawing.Color FronterBGColor
      {
         get { return this.pFronterBGColor; }
         set { this.pFronterBGColor = value; }
      }

      [Category("Appearance")]
      public System.Drawing.Color FronterTextColor
      {
         get { return this.pFronterTextColor; }
         set { this.pFronterTextColor = value; }
      }

      [Category("Appearance")]
      public System.Drawing.Color FronterLineColor
      {
         get { return this.pFronterLineColor; }
         set { this.pFronterLineColor = value; }
      }

      [Category("Appearance")]
      public System.Drawing.Color SelectedRowColor
      {
         get { return this.pSelectedColor; }
         set { this.pSelectedColor = value; }
      }

      [Category("Appearance")]
      public System.Drawing.Color SelectedRowTextColor
      {
         get { return this.pSelectedTextColor; }
         set { this.pSelectedTextColor = value; }
      }


      [Browsable(false)]
      public int SelectedRow
      {
         get { return selectedRow; }
         set
         {
            // Not range checked. Unlike the mouse path, going through this setter raises
            // OnSelectedRowChanged, so the grid auto-scrolls to the row and listeners are
            // notified.
            selectedRow = value;
            OnSelectedRowChanged(EventArgs.Empty);
         }
      }

      [Browsable(false)]
      public int SelectedColumn
      {
         get { return selectedColumn; }
         // Sets the column only; it raises no event and does not repaint.
         set { selectedColumn = value; }
      }
      [Browsable(false)]
      public int HPosition
      {
         // Current horizontal offset in pixels; the vertical bar, by contrast, counts rows.
         get { return hScrollBar.Value; }
      }

      [Browsable(false)]
      public bool SelectRowEnabled
      {
         get { return selectRowEnabled; }
         set { selectRowEnabled = value; }
      }
      [Browsable(false)]
      public bool IsEdited
      {
         get { return isEdited; }
         set { isEdited = value; }
      }
      [Browsable(false)]
      public virtual bool FocusedCell
      {
         // Decides the selection color in OnPaint: SelectedRowColor while focused, ControlDark
         // otherwise. Being virtual, a derived class can also report its edit box's focus.
         get { return this.Focused; }
      }
      #endregion


      #region Control-Methods
      public int getColumnPos(int column)
      {
         // Left edge of a column, as the sum of the widths before it, without BorderWidth.
         // Example: widths 50, 80, 60 give 130 for column 2. An index outside 0..columns-1,
         // including columns itself, returns 0 rather than the total width.
         int p = 0;
         if (column < 0 || column >= columns)
         {
            return 0;
         }
         for (int i = 0; i < column; i++)
         {
            p = p + getColumnWidth(i);
         }
         return p;
      }

      public void setColumnWidth(int column, int width)
      {
         // Check for valid index.
         if (column >= 0 && column < columns)
         {
            // Check for valid width.
            if (width >= 0)
            {
               // Set new value.
               columnWidth[column] = width;
               // Recomputes the horizontal range so it tracks the new total width; this does not
               // repaint.
               UpdateScrollBars();
            }
         }
      }

      public int getColumnWidth(int column)
      {
         // Check for valid index.
         if (column >= 0 && column < columns)
         {
            // Return value.
            return columnWidth[column];
         }
         else
         {
            // Return zero value.
            return 0;
         }
      }

      public void setHeader(int column, string header)
      {
         // Check for valid index.
         if (column >= 0 && column < columns && header != null)
         {
            // Set new value.
            headers[0, column] = header;
         }
         else
         {
            // Inform user about error.
            MessageBox.Show("DSGridView1.setHeader:\nIndex ( " + column + ", 0) out of bounds.",
               "Index Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      public void setHeader(int column, int row, string header)
      {
         // Check for valid index.
         if (column >= 0 && column < columns && row >= 0 && row < pHeadRows && header != null)
         {
            // Set new value.
            headers[row, column] = header;
         }
         else
         {
            // Inform user about error.
            MessageBox.Show("DSGridView1.setHeader:\nIndex ( " + column + ", " + row + ") out of bounds.",
               "Index Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      public string getHeader(int column)
      {
         // Check for valid index.
         if (column >= 0 && column < columns)
         {
            // Return value.
            return headers[0, column];
         }
         else
         {
            // Return empty string if the case of error.
            return "";
         }
      }

      public void setValue(int column, int row, string value)
      {
         // Check for valid index.
         if (column >= 0 && column < columns && row >= 0 && row < rows && value != null)
         {
            // Set new value.
            data[column, row] = value;
         }
         else
         {
            // Inform user about error.
            MessageBox.Show("DSGridView1.setValue:\nIndex ( " + column + ", " + row + ") out of bounds.\nValue: " +
               (value == null ? "-Null-" : value), "Index Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      public string getValue(int column, int row)
      {
         // Check for valid index.
         if (column >= 0 && column < columns && row >= 0 && row < rows)
         {
            // Return value.
            return data[column, row];
         }
         else
         {
            // Return empty string if out of bounds.
            return "";
         }
      }

      /// <summary>
      /// Passing false is what allows showEditCell to place an edit box on that cell.
      /// </summary>
      public void setReadOnly(int column, int row, bool value)
      {
         // Check for valid index.
         if (column >= 0 && column < columns && row >= 0 && row < rows)
         {
            // Set new value.
            ReadOnly[column, row] = value;
         }
         else
         {
            // Inform user about error.
            MessageBox.Show("DSGridView1.setReadOnly:\nIndex ( " + column + ", " + row + ") out of bounds.",
               "Index Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      public bool getReadOnly(int column, int row)
      {
         // Check for valid index.
         if (column >= 0 && column < columns && row >= 0 && row < rows)
         {
            // Return value.
            return ReadOnly[column, row];
         }
         else
         {
            // Treat cells out of bounds as read-only.
            return true;
         }
      }

      /// <summary>
      /// Any integer is stored; only 2, 3 and 4 change appearance when painting.
      /// </summary>
      public void setTextColor(int column, int row, int value)
      {
         // Check for valid index.
         if (column >= 0 && column < columns && row >= 0 && row < rows)
         {
            // Set new value.
            pTextColors[column, row] = value;
         }
         else
         {
            // Inform user about error.
            MessageBox.Show("DSGridView1.setTextColor:\nIndex ( " + column + ", " + row + ") out of bounds.",
               "Index Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      /// <summary>
      /// Out of range returns 1, the plain-text code.
      /// </summary>
      public int getTextColor(int column, int row)
      {
         // Check for valid index.
         if (column >= 0 && column < columns && row >= 0 && row < rows)
         {
            // Return value.
            return pTextColors[column, row];
         }
         else
         {
            // Return default text color if out of bounds.
            return 1;
         }
      }

      int calculateTotalWidth()
      {
         // Sum of all column widths without BorderWidth. It is the horizontal scroll Maximum and
         // the length of the row grid lines and RowSelect highlight.
         int v = 0;
         for (int i = 0; i < columns; i++)
         {
            v = v + columnWidth[i];
         }
         return v;
      }
      #endregion

      /// <summary>
      /// OnPaint
      /// In this method we do all our drawing.
      /// </summary>
      protected override void OnPaint(PaintEventArgs e)
      {
         // Drawing happens in layers in a fixed order: background, header, rows with selection,
         // grid lines, corner, edit cell, frozen columns, border, AddPaint. The frozen block must
         // come after the rows so it covers the scrolled columns, and the border comes last so
         // nothing overdraws it.
         base.OnPaint(e);
         Graphics g = e.Graphics;
         Color lightDarkShadow = SystemColors.Window;
         Color LightDarkest = SystemColors.Control;
         Color DarkDarkest = SystemColors.ControlDark;
         Color Darkest = SystemColors.ControlDarkDark;
         Color SelectedBGColor;
         // Bold variant used for color codes 2 to 4.
         Font strongFont = new Font(this.Font, FontStyle.Bold);
         using (Pen borderPen = new Pen(this.ForeColor, 1))
         using (Pen lightdarkPen = new Pen(SystemColors.Control, 1))
         using (Pen fronterLinePen = new Pen(FronterLineColor, 1))
         using (Pen winBoderPen = new Pen(lightDarkShadow, 1))
         using (Pen controlBoderPen = new Pen(LightDarkest, 1))
         using (Pen darkShadowPen = new Pen(DarkDarkest, 3))
         using (Pen darkestShadowPen = new Pen(Darkest, 1))
         {
            #region Color Definition
            // When not focused, the selection is drawn in ControlDark so it stays visible but
            // muted.
            if (this.FocusedCell)
            {
               SelectedBGColor = SelectedRowColor;
            }
            else
            {
               SelectedBGColor = DarkDarkest;
            }
            #endregion

            using (Brush backgroundBrush = new SolidBrush(this.BackColor))
            using (Brush headerBackgroundBrush = new SolidBrush(HeaderBGColor))
            using (Brush fronterBackgroundBrush = new SolidBrush(FronterBGColor))
            using (Brush textColor1 = new SolidBrush(TextColor1))
            using (Brush textColor2 = new SolidBrush(TextColor2))
            using (Brush textColor3 = new SolidBrush(TextColor3))
            using (Brush textColor4 = new SolidBrush(TextColor4))
            using (Brush selectedBGColor = new SolidBrush(SelectedBGColor))
            using (Brush selectedTextColor = new SolidBrush(SelectedRowTextColor))
            {
               // Width of repaint box.
               int boxWidth = BoxWidth - 1;

               int totalWidth = calculateTotalWidth();
               // Horizontal scroll offset in pixels, subtracted from every column x except in the
               // frozen area.
               int startX = hScrollBar.Value;

               // Repaint background for scrollbars
               g.FillRectangle(backgroundBrush, 0, 0,
                  boxWidth, this.Height - hScrollBar.Height);

               // Repaint background for header.
               g.FillRectangle(headerBackgroundBrush, 0, 0, BoxWidth, rowHeight * HeaderRows);
               int x;
               // NoWrap keeps each cell's text on one line; drawing into a layout rectangle clips
               // whatever doesn't fit the cell.
               StringFormat stringFormat = new StringFormat();
               stringFormat.FormatFlags = stringFormat.FormatFlags | StringFormatFlags.NoWrap;
               // Repaint headers.
               for (int i = 0; i < HeaderRows; i++)
               {
                  // Header row i is drawn at rowOffset + i * rowHeight, and its columns are
                  // shifted by startX like the data.
                  x = BorderWidth;
                  for (int j = 0; j < columns; j++)
                  {
                     g.DrawString(headers[i, j], this.Font, textColor1,
                        new RectangleF(x - startX, rowOffset + i * rowHeight, columnWidth[j],
                        rowHeight), stringFormat);
                     x += columnWidth[j];
                  }
               }
               
                               
               // Start repainting data at row height.
               int y = rowHeight * HeaderRows;

               // Start at visible top row.
               int rowIndex = vScrollBar.Value;
               if (rowIndex < 0)
               {
                  rowIndex = 0;
               }
               // Repaint data rows.
               while (y < BoxHeight && rowIndex < rows)
               {
                  // Check for selected row.
                  if (rowIndex == SelectedRow)
                  {
                     // If in row select mode.
                     if (selectMode == SelectionModeType.RowSelect)
                     {
                        // The row highlight runs from x 0 for the total column width and is not
                        // shifted by the horizontal scroll.
                        g.FillRectangle(selectedBGColor, 0, y, totalWidth,
                           rowHeight);
                     }
                     else if (selectMode == SelectionModeType.CellSelect)
                     {
                        // Walks the column widths to find the selected column's left edge, then
                        // fills only that cell.
                        x = BorderWidth;
                        for (int i = 0; i < columns; i++)
                        {
                           if (i == selectedColumn)
                           {
                              g.FillRectangle(selectedBGColor, x - startX, y,
                                 columnWidth[i], rowHeight);
                              break;
                           }
                           x += columnWidth[i];
                        }
                     }
                  }

                  x = BorderWidth;
                  for (int i = 0; i < columns; i++)
                  {
                     // Text is inset 1 pixel from the column's left edge and rowOffset from the
                     // row top, with height rowHeight - 2.
                     RectangleF rect = new RectangleF(x + 1 - startX, y + rowOffset,
                        columnWidth[i], rowHeight - 2);
                     // On the selected row, RowSelect draws every cell in the selected text color.
                     // CellSelect does so only for the selected column and uses the cell's own
                     // color code elsewhere.
                     if (rowIndex == SelectedRow)
                     {
                        if (selectMode == SelectionModeType.RowSelect)
                        {
                           g.DrawString(data[i, rowIndex], this.Font, selectedTextColor, rect, stringFormat);
                        }
                        else if (selectMode == SelectionModeType.CellSelect)
                        {
                           if (i == selectedColumn)
                           {
                              g.DrawString(data[i, rowIndex], this.Font, selectedTextColor, rect, stringFormat);
                           }
                           else if (getTextColor(i, rowIndex) == 4)
                           {
                              g.DrawString(data[i, rowIndex], strongFont, textColor4, rect, stringFormat);
                           }
                           else if (getTextColor(i, rowIndex) == 3)
                           {
                              g.DrawString(data[i, rowIndex], strongFont, textColor3, rect, stringFormat);
                           }
                           else if (getTextColor(i, rowIndex) == 2)
                           {
                              g.DrawString(data[i, rowIndex], strongFont, textColor2, rect, stringFormat);
                           }
                           else
                           {
                              g.DrawString(data[i, rowIndex], this.Font, textColor1, rect, stringFormat);
                           }
                        }
                     }
                     else
                     {
                        // Codes 4, 3 and 2 use bold text in colors 4, 3 and 2; everything else is
                        // plain text in color 1.
                        if (getTextColor(i, rowIndex) == 4)
                        {
                           g.DrawString(data[i, rowIndex], strongFont, textColor4, rect, stringFormat);
                        }
                        else if (getTextColor(i, rowIndex) == 3)
                        {
                           g.DrawString(data[i, rowIndex], strongFont, textColor3, rect, stringFormat);
                        }
                        else if (getTextColor(i, rowIndex) == 2)
                        {
                           g.DrawString(data[i, rowIndex], strongFont, textColor2, rect, stringFormat);
                        }
                        else
                        {
                           g.DrawString(data[i, rowIndex], this.Font, textColor1, rect, stringFormat);
                        }
                     }

                     x += columnWidth[i];
                  }

                  rowIndex++;
                  y = y + rowHeight;
               }

               // Grid lines span only the rows that exist, capped at the visible box. Example: 3
               // rows, 1 header row, height 20 gives 80 pixels.
               int gridHeight = (rows + HeaderRows) * rowHeight;
               if (gridHeight > BoxHeight)
               {
                  gridHeight = BoxHeight;
               }

               // Repaint vertical lines.
               x = BorderWidth;
               for (int i = 0; i < columns; i++)
               {
                  x = x + columnWidth[i];
                  g.DrawLine(lightdarkPen, x - startX, 0, x - startX, gridHeight);
               }

               // Repaint horizontal lines.
               for (int i = HeaderRows; i <= rows + HeaderRows; i++)
               {
                  int yy = i * rowHeight;
                  g.DrawLine(lightdarkPen, 0, yy, totalWidth, yy);
               }

               // Repaint corner.
               if (vScrollBar.Visible || hScrollBar.Visible)
               {
                  g.FillRectangle(SystemBrushes.Control, vScrollBar.Left,
                     hScrollBar.Top, vScrollBar.Width, hScrollBar.Height);
               }

               // Repaint edit cell.
               showEditCell(selectedColumn, selectedRow);

               #region Fronter Area Drawing
               // x accumulates the frozen columns' widths to find the right edge of the frozen
               // block. The block's background is then filled below the headers, and those
               // columns' text is redrawn at unscrolled positions over whatever scrolled beneath.
               // Header text of frozen columns is not redrawn, so it scrolls with the rest. No
               // selection highlight is drawn in this area.
               if (columns >= FrontCols)
               {
                  x = BorderWidth;
                  for (int i = 0; i < FrontCols; i++)
                  {
                     x += columnWidth[i];
                  }

                  // Start repainting data at row height.
                  if (FrontCols > 0)
                  {
                     y = rowHeight * HeaderRows;

                     // Start at visible top row.
                     rowIndex = vScrollBar.Value;
                     if (rowIndex < 0)
                     {
                        rowIndex = 0;
                     }
                     // Repaint data rows.
                     g.FillRectangle(fronterBackgroundBrush, 0, rowHeight * HeaderRows, x, this.Height - hScrollBar.Height);
                     while (y < BoxHeight && rowIndex < rows)
                     {
                        x = BorderWidth;
                        for (int i = 0; i < FrontCols; i++)
                        {
                           RectangleF rect = new RectangleF(x + 1, y + rowOffset,
                              columnWidth[i], rowHeight - 2);
                           if (getTextColor(i, rowIndex) == 4)
                           {
                              g.DrawString(data[i, rowIndex], strongFont, textColor4, rect, stringFormat);
                           }
                           else if (getTextColor(i, rowIndex) == 3)
                           {
                              g.DrawString(data[i, rowIndex], strongFont, textColor3, rect, stringFormat);
                           }
                           else if (getTextColor(i, rowIndex) == 2)
                           {
                              g.DrawString(data[i, rowIndex], strongFont, textColor2, rect, stringFormat);
                           }
                           else
                           {
                              g.DrawString(data[i, rowIndex], this.Font, textColor1, rect, stringFormat);
                           }
                           x += columnWidth[i];
                        }
                        rowIndex++;
                        y = y + rowHeight;
                     }
                  }
                  // Repaint horizontal lines.
                  for (int i = HeaderRows; i <= rows + HeaderRows; i++)
                  {
                     int yy = i * rowHeight;
                     g.DrawLine(fronterLinePen, 0, yy, x, yy);
                  }
               }
               #endregion

               // Draw 3D border.
               if (borderStyle == BorderStyle.FixedSingle)
               {
                  g.DrawLine(darkestShadowPen, 0, 0, Width - 1, 0);
                  g.DrawLine(darkestShadowPen, 0, 0, 0, Height - 1);
                  g.DrawLine(darkestShadowPen, 0, Height - 1, Width - 1, Height - 1);
                  g.DrawLine(darkestShadowPen, Width - 1, 0, Width - 1, Height - 1);
               }
               else if (borderStyle == BorderStyle.Fixed3D)
               {
                  g.DrawLine(darkShadowPen, 0, 0, Width - 1, 0);
                  g.DrawLine(darkestShadowPen, 1, 1, Width - 2, 1);
                  g.DrawLine(darkShadowPen, 0, 0, 0, Height - 1);
                  g.DrawLine(darkestShadowPen, 1, 1, 1, Height - 2);
                  g.DrawLine(winBoderPen, 0, Height - 1, Width - 1, Height - 1);
                  g.DrawLine(controlBoderPen, 1, Height - 2, Width - 2, Height - 2);

                  g.DrawLine(winBoderPen, Width - 1, 0, Width - 1, Height - 1);
                  g.DrawLine(controlBoderPen, Width - 2, 1, Width - 2, Height - 2);
               }
               else
               {
                  g.DrawLine(borderPen, 0, 0, Width - 1, 0);
               }
               
            }
         }
         // Called after every pen and brush is released, so subscribers receive a finished frame.
         OnAddPaint(e);
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Only managed components are released here; the designer container stays null in the
         // code shown.
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      
      #region Component Designer generated code
      /// <summary>
      /// Wires both scroll bars' ValueChanged to repaint, plus the mouse wheel and Leave handlers.
      /// The bar positions set here are replaced whenever UpdateScrollBars runs.
      /// </summary>
      void InitializeComponent()
      {
         this.hScrollBar = new System.Windows.Forms.HScrollBar();
         this.vScrollBar = new System.Windows.Forms.VScrollBar();
         this.SuspendLayout();
         // 
         // hScrollBar
         // 
         this.hScrollBar.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.hScrollBar.Location = new System.Drawing.Point(1, 145);
         this.hScrollBar.Name = "hScrollBar";
         this.hScrollBar.Size = new System.Drawing.Size(144, 16);
         this.hScrollBar.TabIndex = 7;
         this.hScrollBar.ValueChanged += new System.EventHandler(this.hScrollBar_ValueChanged);
         // 
         // vScrollBar
         // 
         this.vScrollBar.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.vScrollBar.LargeChange = 1;
         this.vScrollBar.Location = new System.Drawing.Point(143, 0);
         this.vScrollBar.Name = "vScrollBar";
         this.vScrollBar.Size = new System.Drawing.Size(17, 144);
         this.vScrollBar.TabIndex = 6;
         this.vScrollBar.ValueChanged += new System.EventHandler(this.vScrollBar_ValueChanged);
         // 
         // DSGridViewBase
         // 
         this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.hScrollBar,
            this.vScrollBar});
         this.Name = "DSGridViewBase";
         this.Size = new System.Drawing.Size(160, 160);
         this.MouseEnter += new System.EventHandler(this.DSGridViewBase_MouseEnter);
         this.Leave += new System.EventHandler(this.TalleTia_GridView_2_Leave);
         this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.DSGridViewBase_MouseWheel);
         this.ResumeLayout(false);
      }
      #endregion

      #region events

      void UpdateScrollBars()
      {
         // Places the bars inside the border along the right and bottom edges of the box area,
         // then recomputes rowsVisible as the GridSize setter does.
         vScrollBar.Height = BoxHeight - 2 * BorderWidth;
         hScrollBar.Width = BoxWidth - 2 * BorderWidth;
         vScrollBar.Left = BoxWidth - BorderWidth;
         vScrollBar.Top = BorderWidth;
         hScrollBar.Top = BoxHeight - BorderWidth;
         hScrollBar.Left = BorderWidth;
         rowsVisible = (BoxHeight - 2 * BorderWidth) / rowHeight - HeaderRows;
         if (rowsVisible < 0)
         {
            rowsVisible = 0;
         }
         // Correct vertical scrollbar.
         if (!ScrollbarV)
         {
            vScrollBar.Enabled = false;
            vScrollBar.Visible = false;
         }
         else
         {
            // With Maximum = rows and LargeChange = rowsVisible, a WinForms scroll bar can reach
            // at most Maximum - LargeChange + 1. Example: 50 rows and 6 visible give top rows 0 to
            // 45. When every row fits, the bar stays visible but disabled and resets to the top.
            if (rows > rowsVisible)
            {
               vScrollBar.Maximum = rows;
               vScrollBar.Enabled = true;
               vScrollBar.Visible = true;

            }
            else
            {
               vScrollBar.LargeChange = rowsVisible;
               vScrollBar.Visible = true;
               vScrollBar.Enabled = false;
               vScrollBar.Value = vScrollBar.Minimum;
            }
         }
         // Set again after both branches so LargeChange always matches the current rowsVisible.
         vScrollBar.LargeChange = rowsVisible;

         // Correct horizontal scroll bar.
         int totalWidth = calculateTotalWidth();
         if (!ScrollbarH)
         {
            hScrollBar.Enabled = false;
            hScrollBar.Visible = false;
         }
         else
         {
            hScrollBar.Visible = true;
            // Maximum is the total column width in pixels, and a page is the box width minus the
            // vertical bar's width, floored at 0. When all columns fit, the bar stays visible but
            // disabled and resets to offset 0.
            if (totalWidth > BoxWidth)
            {
               hScrollBar.Enabled = true;
               hScrollBar.Maximum = totalWidth;
               if (BoxWidth - vScrollBar.Width >= 0)
               {
                  hScrollBar.LargeChange = BoxWidth - vScrollBar.Width;
               }
               else
               {
                  hScrollBar.LargeChange = 0;
               }
            }
            else
            {
               hScrollBar.Enabled = false;
               hScrollBar.Value = hScrollBar.Minimum;
            }
         }
      }

      protected override void OnResize(EventArgs e)
      {
         base.OnResize(e);
         // The bars must be laid out before Refresh, because the synchronous repaint reads their
         // values and sizes.
         UpdateScrollBars();
         Refresh();
      }

      protected override void OnMouseMove(MouseEventArgs e)
      {
         base.OnMouseMove(e);
         // With no button pressed, only the first header row, y < rowHeight, is tested. The resize
         // cursor appears when the pointer is strictly within 5 pixels of a column's right edge.
         // Example: widths 50 and 80 with no scroll give edges 50 and 130, so X from 46 to 54
         // shows it.
         if (e.Button == MouseButtons.None)
         {
            Cursor = Cursors.Default;
            if (e.Y < rowHeight)
            {
               if (!ResizeColumns)
               {
                  return;
               }
               // Check if mouse icon must be changed.
               int x = 0;
               for (int i = 0; i < columns; i++)
               {
                  x += columnWidth[i];
                  if (e.X > x - hScrollBar.Value - 5 && e.X < x - hScrollBar.Value + 5)
                  {
                     Cursor = Cursors.SizeWE;
                  }
               }
               return;
            }
         }
         else
         {
            // Check for adjusting column.
            if (e.Button == MouseButtons.Left && adjustingColumn >= 0)
            {
               // The column is resized live while dragging. The scroll range is updated only on
               // mouse up, so the total width may briefly exceed the bar's Maximum.
               columnWidth[adjustingColumn] = Math.Max(0, adjustingInitialColumnWidth +
                  (e.X - adjustingInitialMouseX));
               Refresh();
            }
         }
      }

      protected override void OnMouseUp(MouseEventArgs e)
      {
         base.OnMouseUp(e);
         // Ends a drag and releases the mouse capture taken in OnMouseDown. UpdateScrollBars then
         // brings the horizontal range up to the new total width.
         if (adjustingColumn != -1)
         {
            adjustingColumn = -1;
            adjustingInitialMouseX = -1;
            adjustingInitialColumnWidth = -1;
            Capture = false;
            UpdateScrollBars();
         }
      }

      protected override void OnMouseDown(MouseEventArgs e)
      {
         int x = 0;

         // Any click first asks endEdit. If a derived class refuses, for example because the input
         // is invalid, the click is ignored entirely and the selection stays on the cell being
         // edited.
         base.OnMouseDown(e);
         // Try end edit mode.
         if (!endEdit(selectedColumn, selectedRow))
         {
            // End edit mode was not successful.
            return;
         }

         // Check for header.
         if (e.Button == MouseButtons.Left && e.Y < rowHeight * HeaderRows)
         {
            // A left click anywhere in the header rows starts a drag only near a separator, using
            // the same ±5 pixel test as OnMouseMove. Capture keeps mouse moves coming even outside
            // the control. Header clicks never change the selection.
            if (!ResizeColumns)
            {
               return;
            }
            // Check if mouse is hover a separator.
            for (int i = 0; i < columns; i++)
            {
               x += columnWidth[i];
               if (e.X > x - hScrollBar.Value - 5 && e.X < x - hScrollBar.Value + 5)
               {
                  // Adjust width of this column.
                  adjustingColumn = i;
                  adjustingInitialMouseX = e.X;
                  adjustingInitialColumnWidth = columnWidth[i];
                  Cursor = Cursors.SizeWE;
                  Capture = true;
                  break;
               }
            }
            return;
         }

         // Check if rows are selectable.
         if (!SelectRowEnabled)
         {
            return;
         }

         // Get selected row.
         int visibleRow = e.Y / rowHeight - HeaderRows;
         // Example: rowHeight 20 and 1 header row; a click at Y 65 gives 65 / 20 - 1 = 2, and with
         // top row 10 that is row 12. A row past the last one becomes -1.
         int top = vScrollBar.Value;
         if (top < 0)
         {
            top = 0;
         }
         selectedRow = visibleRow + top;
         if (selectedRow >= GridSize.Height)
         {
            selectedRow = -1;
         }
         selectedColumn = -1;
         // x restarts at 0 here, without BorderWidth. The strict comparisons mean a click exactly
         // on a column boundary selects no column (-1).
         for (int i = 0; i < columns; i++)
         {
            if (e.X > x - hScrollBar.Value && e.X < x + columnWidth[i] - hScrollBar.Value)
            {
               selectedColumn = i;
               break;
            }
            x = x + columnWidth[i];
         }

         // Try begin edit mode.
         beginEdit(selectedColumn, selectedRow);
         // The result of beginEdit is not checked; showEditCell still refuses read-only or
         // unselected cells. The field is set directly rather than through SelectedRow, so the
         // event is raised once, explicitly, at the end.
         showEditCell(selectedColumn, selectedRow);
         focusEditCell();

         // Refresh.
         Refresh();

         OnSelectedRowChanged(EventArgs.Empty);
      }

      protected virtual void OnSelectedRowChanged(EventArgs e)
      {
         // Refresh.
         int position = selectedRow;
         // Auto-scroll. A row above the top becomes the top row. A row more than rowsVisible below
         // the top becomes the last visible row. Example: top 0, rowsVisible 6 and row 7 give top
         // 2. No scrolling happens for -1. Overrides should call this base method to keep
         // auto-scroll and the event.
         if (position >= 0)
         {
            // Check for auto-scrolling to current item.
            if (position < vScrollBar.Value)
            {
               vScrollBar.Value = position;
            }
            if (position > vScrollBar.Value + rowsVisible)
            {
               vScrollBar.Value = position - rowsVisible + 1;
            }
         }

         // Notify listeners.
         if (SelectedRowChanged != null)
         {
            SelectedRowChanged(this, e);
         }
      }


      private void DSGridViewBase_MouseEnter(object sender, EventArgs e)
      {
      }

      private void DSGridViewBase_MouseWheel(object sender, MouseEventArgs e)
      {
         if (vScrollBar.Enabled)
         {
            // Delta is 120 per wheel notch, so one notch up with 3 scroll lines gives 3 and moves
            // the top row up by 3. The result is clamped between Minimum and Maximum -
            // LargeChange. Example: Maximum 50 and LargeChange 6 cap the top row at 44. Nothing
            // happens while the bar is disabled because all rows fit.
            int lines = e.Delta * SystemInformation.MouseWheelScrollLines / 120;
            lines = vScrollBar.Value - lines;
            if (lines > vScrollBar.Maximum - vScrollBar.LargeChange)
            {
               vScrollBar.Value = vScrollBar.Maximum - vScrollBar.LargeChange;
            }
            else if (lines < vScrollBar.Minimum)
            {
               vScrollBar.Value = vScrollBar.Minimum;
            }
            else
            {
               vScrollBar.Value = lines;
            }
            Refresh();
         }
      }

      private void vScrollBar_ValueChanged(object sender, EventArgs e)
      {
         // Both bars only trigger a repaint; painting reads their values as offsets.
         Refresh();
      }

      private void hScrollBar_ValueChanged(object sender, EventArgs e)
      {
         Refresh();
      }

      protected void TalleTia_GridView_2_Leave(object sender, EventArgs e)
      {
         // When focus leaves the control, pending editing is ended. If endEdit refuses, the
         // control is not repainted.
         if (!endEdit(selectedColumn, selectedRow))
         {
            return;
         }
         Refresh();
      }
      #endregion

      #region Strings manipulation methods
      /// <summary>
      /// The base class accepts every edit. A derived class returns false to refuse a cell, and
      /// moveEditCell then keeps stepping past that cell.
      /// </summary>
      protected virtual bool beginEdit(int column, int row)
      {
         return true;
      }

      /// <summary>
      /// Returning false vetoes mouse clicks, cell moves and focus loss, which all check this
      /// first. The base class never vetoes.
      /// </summary>
      protected virtual bool endEdit(int column, int row)
      {
         return true;
      }

      protected virtual void focusEditCell()
      { }

      /// <summary>
      /// Receives the edit box rectangle in control pixels from showEditCell; the base class does
      /// nothing with it.
      /// </summary>
      protected virtual void placeEditCell(int posx, int posy, int width, int height)
      { }
      #endregion

      #region Edit Box methods
      /// <summary>
      /// Places the edit box only in edit mode, for a selected, writable cell. Cells outside the
      /// grid count as read-only and get no edit box.
      /// </summary>
      protected void showEditCell(int selColumn, int selRow)
      {
         // Check for edit mode, selected cell and read-only state.
         if (!IsEdited)
         {
            return;
         }
         if (selColumn < 0 || selRow < 0)
         {
            return;
         }
         if (getReadOnly(selColumn, selRow))
         {
            return;
         }

         // Calculate position and size for our edit box.
         int posx = BorderWidth, row, wd, ht;
         int column = 0;

         // Calculate position.
         for (; column < selColumn; column++)
         {
            posx = posx + columnWidth[column];
         }
         posx = posx - hScrollBar.Value;
         int top = vScrollBar.Value;
         if (top < 0)
         {
            top = 0;
         }
         row = (selRow - top + HeaderRows) * RowHeight;

         // Calculate width.
         wd = columnWidth[column] + 1;
         if (posx + wd > BoxWidth)
         {
            wd = BoxWidth - posx;
         }

         // Calculate height.
         ht = RowHeight + 1;

         // Place the edit box and show it.
         placeEditCell(posx, row, wd, ht);
      }


      protected void moveEditCell(MoveDirection dir)
      {
         // End current edit.
         if (!endEdit(selectedColumn, selectedRow))
         {
            return;
         }

         // Calculate new edit position.
         int moveCol = selectedColumn, moveRow = selectedRow;
         // Steps one cell in the given direction until beginEdit accepts a cell. Left and Right
         // wrap to the previous or next row. Reaching an edge of the grid in any direction returns
         // with the selection unchanged.
         do
         {
            switch (dir)
            {
               case MoveDirection.Left:
                  if (moveCol - 1 >= 0)
                  {
                     moveCol--;
                  }
                  else if (moveRow - 1 >= 0)
                  {
                     moveCol = columns - 1;
                     moveRow--;
                  }
                  else
                  {
                     return;
                  }
                  break;
               case MoveDirection.Right:
                  if (moveCol + 1 < columns)
                  {
                     moveCol++;
                  }
                  else if (moveRow + 1 < rows)
                  {
                     moveCol = 0;
                     moveRow++;
                  }
                  else
                  {
                     return;
                  }
                  break;
               case MoveDirection.Up:
                  if (moveRow - 1 >= 0)
                  {
                     moveRow--;
                  }
                  else
                  {
                     return;
                  }
                  break;
               case MoveDirection.Down:
                  if (moveRow + 1 < rows)
                  {
                     moveRow++;
                  }
                  else
                  {
                     return;
                  }
                  break;
            }
         } while (!beginEdit(moveCol, moveRow));

         // Assign new edit position.
         selectedColumn = moveCol;
         // The fields are set directly, so SelectedRowChanged is not raised for keyboard moves.
         selectedRow = moveRow;
         // Place/show edit box, refocus.
         showEditCell(selectedColumn, selectedRow);

         // Auto-scroll.
         if (selectedRow < vScrollBar.Value)
         {
            vScrollBar.Value = selectedRow;
         }
         else if (selectedRow > vScrollBar.Value + rowsVisible - 2)
         {
            vScrollBar.Value = selectedRow - rowsVisible + 2;
         }

         // Scroll to correct position if beyond the visible region.
         int posx = getColumnPos(selectedColumn);
         int posxe = posx + getColumnWidth(selectedColumn);
         if (posx < hScrollBar.Value + getColumnPos(FrontCols) + BorderWidth)
         {
            // scroll left
            hScrollBar.Value = Math.Max(hScrollBar.Minimum, posx - getColumnPos(FrontCols) + BorderWidth);
         }
         else if (posxe > hScrollBar.Value + BoxWidth)
         {
            // scroll right
            hScrollBar.Value = posxe - BoxWidth + 3 + BorderWidth;
         }
         focusEditCell();

         // Refresh this control.
         Refresh();
      }
      public enum MoveDirection
      {
         Left,
         Right,
         Up,
         Down
      }

      private void SeperateKeys(Object sender, System.Windows.Forms.KeyEventArgs e)
      {
         // KeyData includes modifiers, so only plain Tab, Shift+Tab, Up and Down match. Right
         // arrow hits an empty case, and Left arrow matches nothing, so neither moves between
         // cells.
         Keys Key = e.KeyData;

         switch (Key)
         {
            case Keys.Tab | Keys.Shift: // Shift-Tab
               this.moveEditCell(MoveDirection.Left);
               break;
            case Keys.Tab: // Tab
               this.moveEditCell(MoveDirection.Right);
               break;
            case Keys.Up: // Arrow Up
               this.moveEditCell(MoveDirection.Up);
               break;
            case Keys.Down: // Arrow Down
               this.moveEditCell(MoveDirection.Down);
               break;
            case Keys.Right: // Arrow Right
               break;
         }
      }

      protected void Txt_EditBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         // Check for some special keys which we need.
         SeperateKeys(sender, e);
      }

      protected void Txt_EditBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
      {
         // Character 9 is the tab character; marking it handled keeps it from being processed as
         // typed input, since KeyDown already uses Tab for navigation.
         if (e.KeyChar == 9)
         {
            e.Handled = true;
         }
      }

      /// <summary>
      /// Override this method to set your own validation rules for the edit box.
      /// Return true to cancel the validation.
      /// </summary>
      protected virtual bool OnEditBoxValidating()
      {
         // The default builds a CancelEventArgs with Cancel false and returns it, so the base
         // class never cancels validation.
         CancelEventArgs e = new CancelEventArgs(false);
         e.Cancel = false;
         return e.Cancel;
      }

      /// <summary>
      /// Override this method to do any work after the input data validation has finished.
      /// </summary>
      protected virtual void OnEditBoxValidated()
      {
      }
      #endregion

      #region Add Paint
      // The OnAddPaint method raises the event by invoking 
      // the delegates. The sender is always this, the current instance
      // of the control.
      protected void OnAddPaint(PaintEventArgs e)
      {
         // Skipped when no handler is attached; otherwise handlers get the same Graphics, so their
         // drawing lands on top of the grid.
         if (AddPaint != null)
         {
            AddPaint(this, e);
         }
      }
      #endregion
   }
}
