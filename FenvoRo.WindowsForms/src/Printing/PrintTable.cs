/*
 * Lays out and paints a table of text through System.Drawing for printing. Columns fix widths,
 * header text and alignment, Rows hold Cells matched to columns by list position, and Cells carry
 * per-cell overrides. CalculateSize predicts the pixel size from column widths, font heights and
 * the padding constants. Draw paints the title, the header and a window of rows at a point on a
 * PrintPageEventArgs page. Styling resolves from cell to column to table default, with
 * Color.Transparent and null meaning no override. FontRow must be set before measuring or drawing.
 * FontHeader is also needed unless a header height is set, and FontTitle is needed whenever a
 * title is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Drawing;

namespace FenvoRo.WindowsForms.Printing
{
    #region PrintTable Class

    public class PrintTable
    {
        #region Private Data

        private Font fontTitle;
        private Font fontHeader;
        private Font fontRow;
        
        /// <summary>
        /// There is no property for this, so title text is always drawn black.
        /// </summary>
        private Color colTitleTxt = Color.Black;
        private Color colBorder = Color.LightGray;
        private Color colHeaderBkg = Color.AliceBlue;
        private Color colRowBkg = Color.White;
        private Color colRowHighlightBkg = Color.LightYellow;
        private Color colHeaderTxt = Color.Black;
        private Color colRowTxt = Color.Black;
        private Color colRowHighlightTxt = Color.Black;

        private string title;
        private bool drawBorder = true;
        private bool useFillColours = true;
        /// <summary>
        /// Zero means GetHeaderHeight derives the height from the header font; SetHeaderHeight
        /// stores any other value.
        /// </summary>
        private int headerHeightOverride = 0;
        #endregion

        #region Public Members

        /// <summary>
        /// Header padding: the vertical value is added above and below the header font height. The
        /// horizontal value only indents the header text from the left.
        /// </summary>
        public const int vBorderHeader = 15;
        public const int hBorderHeader = 15;

        /// <summary>
        /// Row padding is applied on all four sides: it is added twice to each row's height and
        /// trimmed from each side of the text box by Inflate.
        /// </summary>
        public const int vBorderRow = 6;
        public const int hBorderRow = 6;

        #region Properties

        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }
        public bool DrawBorder
        {
            get { return this.drawBorder; }
            set { this.drawBorder = value; }
        }
        public bool UseFillColours
        {
            get { return this.useFillColours; }
            set { this.useFillColours = value; }
        }
        public Font FontTitle
        {
            get { return fontTitle; }
            set { fontTitle = value; }
        }
        public Font FontHeader
        {
            get { return fontHeader; }
            set { fontHeader = value; }
        }
        public Font FontRow
        {
            get { return fontRow; }
            set { fontRow = value; }
        }
        public Color ColourBorder
        {
            get { return colBorder; }
            set { colBorder = value; }
        }
        public Color ColourHeaderBackground
        {
            get { return colHeaderBkg; }
            set { colHeaderBkg = value; }
        }
        public Color ColourRowBackground
        {
            get { return colRowBkg; }
            set { colRowBkg = value; }
        }
        public Color ColourRowHighlightBackground
        {
            get { return colRowHighlightBkg; }
            set { colRowHighlightBkg = value; }
        }
        public Color ColourHeaderText
        {
            get { return colHeaderTxt; }
            set { colHeaderTxt = value; }
        }
        public Color ColourRowText
        {
            get { return colRowTxt; }
            set { colRowTxt = value; }
        }
        public Color ColourRowHighlightText
        {
            get { return colRowHighlightTxt; }
            set { colRowHighlightTxt = value; }
        }

        public List<Column> Columns
        {
            get { return this.columns; }
        }
        public List<Row> Rows
        {
            get { return this.rows; }
        }
        /// <summary>
        /// Counts lines, not rows: rows with heights 1, 2 and 1 give 4. CalculateSize(Graphics)
        /// uses this, so multi-line rows are measured at their full height.
        /// </summary>
        public int HeightInLines
        {
            get
            {
                int rowCount = 0;
                foreach (Row row in rows)
                {
                    rowCount += row.HeightInLines;
                }
                return rowCount;
            }
        }
        #endregion

        #region Column Class
        public class Column
        {
            /// <summary>
            /// Color.Transparent in the three colour fields below and null here mean "use the table
            /// default". The font override applies to both the header and the row text of this
            /// column.
            /// </summary>
            private Font fontOveride;
            private int id;
            private string name;
            private int width;
            private StringAlignment alignHeader;
            private StringAlignment alignRow;
            private bool drawHeader = true;
            private Color colHeaderFillOverride = Color.Transparent;
            private Color colFillOveride = Color.Transparent;
            private Color colTextOveride = Color.Transparent;
            /// <summary>
            /// A column with false still takes its width in the header band, leaving a blank gap
            /// there. HasHeader is true if any column draws its header.
            /// </summary>
            public bool DrawHeader
            {
                get { return this.drawHeader; }
                set { this.drawHeader = value; }
            }
            public Font FontOverride
            {
                get { return fontOveride; }
                set { fontOveride = value; }
            }
            public Color ColourHeaderFillOverride
            {
                get { return colHeaderFillOverride; }
                set { colHeaderFillOverride = value; }
            }
            public Color ColourFillOveride
            {
                get { return colFillOveride; }
                set { colFillOveride = value; }
            }
            public Color ColourTextOveride
            {
                get { return colTextOveride; }
                set { colTextOveride = value; }
            }
            /// <summary>
            /// Drawing pairs cells with columns by list position, not by this ID.
            /// </summary>
            public int ID
            {
                get { return id; }
                set { id = value; }
            }
            public string Name
            {
                get { return name; }
                set { name = value; }
            }
            public int Width
            {
                get { return width; }
                set { width = value; }
            }
            public StringAlignment AlignHeader
            {
                get { return alignHeader; }
                set { alignHeader = value; }
            }
            public StringAlignment AlignRow
            {
                get { return alignRow; }
                set { alignRow = value; }
            }

            /// <summary>
            /// Used when constructing a set of columns in code.
            /// </summary>
            public Column(int id, string name, int width, StringAlignment alignHeader, StringAlignment alignRow)
            {
                this.id = id;
                this.name = name;
                this.width = width;
                this.alignHeader = alignHeader;
                this.alignRow = alignRow;
            }

            public Column(int id, string name, int width, StringAlignment alignHeader, StringAlignment alignRow, bool drawheader)
            {
                this.id = id;
                this.name = name;
                this.width = width;
                this.alignHeader = alignHeader;
                this.alignRow = alignRow;
                this.drawHeader = drawheader;
            }

            /// <summary>
            /// Pass Color.Transparent for colFill or colText to keep the table defaults. The header
            /// fill override is only set through its property.
            /// </summary>
            public Column(int id, string name, int width, StringAlignment alignHeader, StringAlignment alignRow, bool drawheader, Font font, Color colFill, Color colText)
            {
                this.id = id;
                this.name = name;
                this.width = width;
                this.alignHeader = alignHeader;
                this.alignRow = alignRow;
                this.drawHeader = drawheader;
                this.fontOveride = font;
                this.colFillOveride = colFill;
                this.colTextOveride = colText;
            }
        }
        #endregion

        #region Row Class
        public class Row
        {
            // the number of lines required by the row, defaults to 1
            private int heightInLines = 1;

            /// <summary>
            /// Highlighted replaces every cell, column and default fill and text colour. GreyedOut
            /// draws gray text even over highlighting. Bold draws with a bold copy of whatever font
            /// was resolved.
            /// </summary>
            private bool highlighted = false;
            private bool bold = false;
            private bool greyedOut = false;
            /// <summary>
            /// When set, only the first cell is drawn, stretched across the full table width; later
            /// cells are ignored.
            /// </summary>
            private bool oneColumnRow = false;
            public bool OneColumnRow
            {
                get { return this.oneColumnRow; }
                set { this.oneColumnRow = value; }
            }
            /// <summary>
            /// Cell i is drawn under column i. Cells beyond the column count are never drawn, and
            /// columns with no matching cell get no fill, border or text.
            /// </summary>
            private List<Cell> cells = new List<Cell>(10);
            public List<Cell> Cells
            {
                get { return this.cells; }
            }
            public bool Highlighted
            {
                get { return this.highlighted; }
                set { this.highlighted = value; }
            }
            public bool Bold
            {
                get { return this.bold; }
                set { this.bold = value; }
            }
            public bool GreyedOut
            {
                get { return this.greyedOut; }
                set { this.greyedOut = value; }
            }
            public int HeightInLines
            {
                get { return heightInLines; }
                set { heightInLines = value; }
            }
            /// <summary>
            /// A null array gives an empty row; each string, including a null one, becomes a
            /// default Cell.
            /// </summary>
            public Row(params string[] items)
            {
                if (items != null)
                {
                    foreach (string txt in items)
                    {
                        cells.Add(new Cell(txt));
                    }
                }
            }
            public Row(bool highlight, bool bold, params string[] items)
            {
                this.highlighted = highlight;
                this.bold = bold;
                if (items != null)
                {
                    foreach (string txt in items)
                    {
                        cells.Add(new Cell(txt));
                    }
                }
            }
        }
        #endregion

        #region Cell Class
        public class Cell
        {
            private string text;
            private Font font;
            private Color colText;
            private Color colBack;
            /// <summary>
            /// When set, the cell spans from its column's left edge to the table's right edge. For
            /// example, with column widths 100, 50 and 80, an expanding second cell is 230 - 100 =
            /// 130 wide.
            /// </summary>
            private bool autoExpand;
            /// <summary>
            /// Align only takes effect when useColAlignment is false; otherwise the column's
            /// AlignRow is used.
            /// </summary>
            private StringAlignment align = StringAlignment.Near;
            private bool useColAlignment = true;

            public bool AutoExpand
            {
                get { return this.autoExpand; }
                set { this.autoExpand = value; }
            }
            public string Text
            {
                get { return text; }
                set { text = value; }
            }
            public Font Font
            {
                get { return font; }
                set { font = value; }
            }
            public Color ColourText
            {
                get { return colText; }
                set { colText = value; }
            }
            public Color ColourBackground
            {
                get { return colBack; }
                set { colBack = value; }
            }
            public StringAlignment Align
            {
                get { return this.align; }
                set { this.align = value; }
            }
            public bool UseColAlignment
            {
                get { return this.useColAlignment; }
                set { this.useColAlignment = value; }
            }

            public Cell(string text)
            {
                this.text = text;
                this.colText = Color.Transparent;
                this.colBack = Color.Transparent;
                this.font = null;
                this.autoExpand = false;

                this.align = StringAlignment.Near;
                this.useColAlignment = true;
            }
            /// <summary>
            /// Background stays Transparent, and autoExpand keeps its default of false.
            /// </summary>
            public Cell(string text, Font font, Color colour)
            {
                this.text = text;
                this.colText = colour;
                this.colBack = Color.Transparent;
                this.font = font;

                this.align = StringAlignment.Near;
                this.useColAlignment = true;
            }
        }
        #endregion
        #endregion

        #region Private Members

        /// <summary>
        /// Both lists are exposed through getter-only properties, so callers fill these same
        /// instances rather than replacing them.
        /// </summary>
        private List<Column> columns = new List<Column>(10);
        private List<Row> rows = new List<Row>(10);

        #endregion

        public PrintTable()
        {
        }

        #region Methods

        public bool HasHeader
        {
            get
            {
                foreach (Column col in columns)
                {
                    if (col.DrawHeader == true) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// For example, a header font height of 14.6 is truncated to 14, then 15 + 15 is added for
        /// 44 pixels. A nonzero override is returned as-is, with no font lookup.
        /// </summary>
        public int GetHeaderHeight(Graphics g)
        {
            if (headerHeightOverride == 0)
            {
                return (int)fontHeader.GetHeight(g) + vBorderHeader + vBorderHeader;
            }
            else
            {
                return headerHeightOverride;
            }
        }

        /// <summary>
        /// Zero restores the font-based height; any other value, negative included, is used as
        /// given.
        /// </summary>
        public void SetHeaderHeight(int value)
        {
            headerHeightOverride = value;
        }


        /// <summary>
        /// Calculates the size (in Pixels) that this PrintTable will have when printed.
        /// </summary>
        /// <param name="g">Graphics object to use for calculations.</param>
        public Size CalculateSize(Graphics g)
        {
            // Measures every line of every row; paging callers use the overload to measure a
            // subset.
            return CalculateSize(this.HeightInLines, g);

        }
        /// <summary>
        /// Width is the sum of all column widths, whether or not their headers are drawn. Height is
        /// numRows × (truncated row font height + 12). The header height is added when any column
        /// draws a header, and the truncated title font height is added when the title is
        /// non-empty. For example, a 13.6 font gives 25 per line, so 4 lines plus a 44 header plus
        /// an 18 title come to 162.
        /// </summary>
        public Size CalculateSize(int numRows, Graphics g)
        {
            Size size = new Size();

            size.Width = 0;
            foreach (Column c in columns)
            {
                size.Width += c.Width;
            }

            size.Height = numRows * ((int)fontRow.GetHeight(g) + vBorderRow + vBorderRow);

            if (HasHeader == true)
            {
                size.Height += this.GetHeaderHeight(g);
            }
            if (Title != null && Title != "")
            {
                // Title Font Height
                size.Height += (int)fontTitle.GetHeight(g);
            }

            return size;
        }

        /// <summary>
        /// Draw this PrintTable to a specific position on the print buffer.
        /// </summary>
        /// <param name="e">The print page event arguments providing the graphics to draw on.</param>
        /// <param name="location">The top lef position on the buffer at which to draw this table.</param>
        /// <param name="rowOffset">The row offset at which to start drawing from.</param>
        /// <param name="rowCount">The number of rows to draw; 0 draws all remaining rows.</param>
        public void Draw(PrintPageEventArgs e, Point location, int rowOffset, int rowCount)
        {
            // Draw into the buffer
            Pen penBorder = new Pen(colBorder);
            // Brushes are built fresh from the colour fields on each call, so colour changes take
            // effect on the next Draw.
            Brush brushTitleTxt = new SolidBrush(colTitleTxt);
            Brush brushHeaderBkg = new SolidBrush(colHeaderBkg);
            Brush brushHeaderTxt = new SolidBrush(colHeaderTxt);
            Brush brushRowBkg = new SolidBrush(colRowBkg);
            Brush brushRowTxt = new SolidBrush(colRowTxt);
            Brush brushRowHighlightBkg = new SolidBrush(colRowHighlightBkg);
            Brush brushRowHighlightTxt = new SolidBrush(colRowHighlightTxt);

            // rect is the current cell box: X steps across the columns and Y steps down past the
            // title, the header and each row.
            Rectangle rect = new Rectangle();
            rect.X = location.X;
            rect.Y = location.Y;
            // draw the header if specified
            rect.Height = GetHeaderHeight(e.Graphics);

            // draw the title if one is set
            if (Title != null && Title != "")
            {
                // The title is placed at the page's left margin rather than at location.X. Because
                // Draw always paints the title and header, each page chunk drawn with a row window
                // repeats them.
                e.Graphics.DrawString(Title, fontTitle, brushTitleTxt, new Point(e.MarginBounds.Left, rect.Y));
                rect.Y += (int)fontTitle.GetHeight(e.Graphics);
            }

            if (HasHeader == true)
            {
                foreach (Column col in columns)
                {
                    // The width is set before the DrawHeader test, so X still advances past
                    // columns whose header is skipped.
                    rect.Width = col.Width;
                    // draw the column header
                    if (col.DrawHeader == true)
                    {
                        if (useFillColours)
                        {
                            if (col.ColourHeaderFillOverride != Color.Transparent)
                            {
                                e.Graphics.FillRectangle(new SolidBrush(col.ColourHeaderFillOverride), rect);
                            }
                            else
                            {
                                e.Graphics.FillRectangle(brushHeaderBkg, rect);
                            }
                        }
                        if (drawBorder)
                        {
                            e.Graphics.DrawRectangle(penBorder, rect);
                        }

                        // The text is indented by hBorderHeader on the left only, with no right
                        // inset, and is centred vertically in the full header height.
                        Rectangle rectText = new Rectangle(rect.X + hBorderHeader, rect.Y, rect.Width - hBorderHeader, rect.Height);
                        StringFormat format = new StringFormat();
                        format.LineAlignment = StringAlignment.Center;
                        format.Alignment = col.AlignHeader;
                        // The header text colour is always the table's header text colour; only
                        // the fill and font have column overrides.
                        e.Graphics.DrawString(col.Name, col.FontOverride != null ? col.FontOverride : fontHeader, brushHeaderTxt, rectText, format);
                    }

                    rect.X += rect.Width;
                }
                // Y moves down once, after the whole header band is drawn.
                rect.Y += rect.Height;
            }

            //draw each row
            int rowIndex = 0; // the index that we loop through, may not match to the table
            // Only rows whose list index lies in [rowOffset, rowOffset + rowCount) are drawn; a
            // rowCount of 0 draws every row from rowOffset on. For example, offset 10 and count 5
            // draw rows 10 to 14. The window counts rows, not lines.
            foreach (Row row in rows)
            {
                if (rowIndex >= rowOffset)
                {
                    if ((rowIndex < rowCount + rowOffset) || (rowCount == 0))
                    {
                        int cellIndex = 0;

                        rect.X = location.X;
                        // For example, a 13-pixel font on a 2-line row gives 13 × 2 + 6 + 6 = 38
                        // pixels.
                        rect.Height = ((int)this.fontRow.GetHeight(e.Graphics) * row.HeightInLines) + vBorderRow + vBorderRow; // default height

                        foreach (Column rCol in columns)
                        {
                            if (cellIndex < row.Cells.Count)
                            {
                                Cell cell = row.Cells[cellIndex];

                                if (row.OneColumnRow)
                                {
                                    // CalculateSize supplies the table's total column width, so
                                    // the single cell covers every column.
                                    rect.Width = CalculateSize(e.Graphics).Width;
                                }
                                else if (cell.AutoExpand)
                                {
                                    // This subtracts the widths of the columns before this cell
                                    // from the total width, leaving the distance to the table's
                                    // right edge.
                                    rect.Width = CalculateSize(e.Graphics).Width;
                                    for (int i = 0; i < cellIndex; i++)
                                    {
                                        rect.Width -= Columns[i].Width;
                                    }
                                }
                                else
                                {
                                    rect.Width = rCol.Width;
                                }


                                // Fill precedence is: highlighted row, then cell colour, then
                                // column override, then the table's row background.
                                if (useFillColours)
                                {
                                    if (row.Highlighted)
                                    {
                                        e.Graphics.FillRectangle(brushRowHighlightBkg, rect);
                                    }
                                    else
                                    {
                                        // Colour Cell -> Colour Columns -> default.
                                        if (cell.ColourBackground != Color.Transparent)
                                        {
                                            e.Graphics.FillRectangle(new SolidBrush(cell.ColourBackground), rect);
                                        }
                                        else if (rCol.ColourFillOveride != Color.Transparent)
                                        {
                                            e.Graphics.FillRectangle(new SolidBrush(rCol.ColourFillOveride), rect);
                                        }
                                        else
                                        {
                                            e.Graphics.FillRectangle(brushRowBkg, rect);
                                        }
                                    }
                                }

                                if (drawBorder)
                                {
                                    e.Graphics.DrawRectangle(penBorder, rect);
                                }

                                Rectangle rectText = new Rectangle(rect.Left, rect.Top, rect.Width, rect.Height);
                                // This trims hBorderRow from each side and vBorderRow from the top
                                // and bottom, so a 100 × 38 cell leaves a 88 × 26 text box.
                                rectText.Inflate(-hBorderRow, -vBorderRow);
                                StringFormat format = new StringFormat();
                                format.LineAlignment = StringAlignment.Center;
                                if (cell.UseColAlignment)
                                {
                                    // Cells following the column use the column's row alignment.
                                    format.Alignment = rCol.AlignRow;
                                }
                                else
                                {
                                    format.Alignment = cell.Align;
                                }

                                // Font precedence is: cell font, then column override, then the
                                // table's row font.
                                Font fontRow = cell.Font;
                                if (fontRow == null)
                                {
                                    fontRow = rCol.FontOverride != null ? rCol.FontOverride : this.fontRow;
                                }

                                if (row.Bold)
                                {
                                    // The bold copy is created for each cell and disposed right
                                    // after drawing; the cell, column and table fonts are never
                                    // disposed here.
                                    fontRow = new Font(fontRow.FontFamily, fontRow.Size, FontStyle.Bold);
                                }

                                Brush brushRow;
                                if (row.GreyedOut)
                                {
                                    brushRow = new SolidBrush(Color.Gray);
                                }
                                else
                                {
                                    // Text colour precedence is: greyed out (gray), then
                                    // highlighted, then cell colour, then column override, then
                                    // the table's row text colour.
                                    brushRow = row.Highlighted ? brushRowHighlightTxt : cell.ColourText != Color.Transparent ? new SolidBrush(cell.ColourText) : rCol.ColourTextOveride != Color.Transparent ? new SolidBrush(rCol.ColourTextOveride) : brushRowTxt;
                                }
                                e.Graphics.DrawString(row.Cells[cellIndex].Text, fontRow, brushRow, rectText, format);
                                if (row.Bold)
                                    fontRow.Dispose();
                            } // check not out of row/column range
                            rect.X += rect.Width;
                            cellIndex++;

                            // A one-column row's first cell already spans the table, so the
                            // remaining columns are skipped.
                            if (row.OneColumnRow)
                                break;
                        }

                        // Y advances by this row's height only after all its cells are drawn, so
                        // every cell in the row shares one top edge.
                        rect.Y += rect.Height;
                    }
                } // check not out of sub-print range
                // The index advances for every row, drawn or not, so rowOffset is a position in
                // the Rows list.
                rowIndex++;
            }
        }
        #endregion
    }
    #endregion
}
