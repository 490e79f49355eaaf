/*
 * Holds one scheduled piece of print output: the page number, the vertical position, the drawing
 * delegate and a row window. The row window uses the same row offset and row count that
 * PrintTable.Draw takes.
 */
using System.Drawing.Printing;

namespace FenvoRo.WindowsForms.Printing
{ 
    public class PrintItem
    {
        uint page;
        int yPos;
        /// <summary>
        /// This routine is stored only; nothing here invokes it.
        /// </summary>
        PrintItemDelegate drawRoutine;
        int rowOffset;
        int rowCount;

        public uint Page
        {
            get { return page; }
            set { page = value; }
        }
        public int YPos
        {
            get { return yPos; }
            set { yPos = value; }
        }
        public PrintItemDelegate DrawRoutine
        {
            get { return drawRoutine; }
            set { drawRoutine = value; }
        }
        public int RowOffset
        {
            get { return rowOffset; }
            set { rowOffset = value; }
        }
        public int RowCount
        {
            get { return rowCount; }
            set { rowCount = value; }
        }

        public PrintItem(uint page, int yPos, PrintItemDelegate draw, int rowOffset, int rowCount)
        {
            this.page = page;
            this.yPos = yPos;
            this.drawRoutine = draw;
            this.rowOffset = rowOffset;
            this.rowCount = rowCount;
        }
    }
}
