/*
 * Draws a vertical chart axis at horizontal position x, matching the horizontal axis: the line,
 * ticks stepped outward from OriginValue in both directions, numeric labels and an optional title.
 * Values become vertical positions through FPtoLP from the Axis base. Labels sit to the left of
 * the ticks, and the title is drawn either rotated alongside the axis or horizontally at a fixed
 * spot.
 */
namespace MicroSpirometerApp.Printing
{
   public class AxisY : Axis
   {
     public override void DrawAxis(System.Drawing.Graphics graphics, int x, float scale)
      {
         graphics.DrawLine(System.Drawing.Pens.Black, x, FPtoLP(MaximumValue), x, FPtoLP(MinimumValue));

         // An interval of zero or less would make the stepping loops endless, so ticks are drawn
         // only for a positive interval.
         if (TickInterval > 0)
         {
            for (double val = OriginValue; val <= MaximumValue; val += TickInterval)
            {
               graphics.DrawLine(System.Drawing.Pens.Black, x - TICKLEN, FPtoLP(val), x, FPtoLP(val));
            }

            for (double val = OriginValue - TickInterval; val >= MinimumValue; val -= TickInterval)
            {
               graphics.DrawLine(System.Drawing.Pens.Black, x - TICKLEN, FPtoLP(val), x, FPtoLP(val));
            }
         }

         if (MarkInterval > 0)
         {
            // Far alignment right-aligns each label so it ends 40 units left of the tick, whatever
            // the text width.
            StringFormat.Alignment = System.Drawing.StringAlignment.Far;
            StringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            // Labels start one step past the origin, and no "0" label is added afterwards, so the
            // origin value itself is never labelled on this axis.
            for (double val = OriginValue + MarkInterval; val <= MaximumValue; val += MarkInterval)
            {
               string mark = string.Format("{0}", val);
               DrawLabel(graphics, mark, MarksFont, System.Drawing.Color.Black, x - TICKLEN - 40, FPtoLP(val), scale, 0);
            }

            for (double val = OriginValue - MarkInterval; val >= MinimumValue; val -= MarkInterval)
            {
               string mark = string.Format("{0}", val);
               DrawLabel(graphics, mark, MarksFont, System.Drawing.Color.Black, x - TICKLEN - 40, FPtoLP(val), scale, 0);
            }
         }

         if (Title != null)
         {
            // VerticalTitle picks between a title rotated -90 degrees beside the axis and a
            // horizontal title.
            if (VerticalTitle)
            {
               StringFormat.Alignment = System.Drawing.StringAlignment.Center;
               StringFormat.LineAlignment = System.Drawing.StringAlignment.Center;

               // The rotated title is centred on the middle of the value range; a range of 0 to 8
               // centres it at the position of 4, at fixed x 400.
               DrawLabel(graphics, Title, TitleFont, System.Drawing.Color.Black, 400, FPtoLP((MinimumValue + MaximumValue) / 2), scale, -90);
            }
            else
            {
               StringFormat.Alignment = System.Drawing.StringAlignment.Near;
               StringFormat.LineAlignment = System.Drawing.StringAlignment.Center;

               // The horizontal title starts at the axis x but at a fixed vertical coordinate, not
               // one derived from the range.
               DrawLabel(graphics, Title, TitleFont, System.Drawing.Color.Black, x, 9600, scale, 0);
            }
         }
      }
   }
}
