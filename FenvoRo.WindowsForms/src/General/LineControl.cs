/*
 * A non-focusable control that draws one diagonal line in ForeColor, dark gray by default, from
 * its top-left to its bottom-right corner. It is used as a separator.
 */
using System.Windows.Forms;
using System.Drawing;

namespace FenvoRo.WindowsForms.General
{
    public class LineControl:Control
    {
        public LineControl()
        {
            this.ForeColor = System.Drawing.Color.DarkGray;
            this.Padding = new Padding(0, 0, 0, 0);
            this.TabStop = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (Pen linePen = new Pen(ForeColor))
            {
                // Subtracting one keeps the end point on the last visible pixel. A height of 1
                // gives a horizontal rule.
                e.Graphics.DrawLine(linePen, new Point(0, 0), new Point(Width - 1, Height - 1));
            }
        }
    }
}
