/*
 * Draws a horizontal chart axis at vertical position y: the axis line, tick marks, numeric labels
 * and an optional title. Values become horizontal positions through FPtoLP from the Axis base.
 * Ticks and labels are stepped outward from OriginValue in both directions, so they fall on whole
 * intervals counted from the origin; origin 0, range -2 to 5 and interval 1 give ticks at -2, -1,
 * 0 up to 5.
 */
namespace MicroSpirometerApp.Printing
{
   public class AxisX : Axis
   {
      public override void DrawAxis(System.Drawing.Graphics graphics, int y, float scale)
      {
         graphics.DrawLine(System.Drawing.Pens.Black, FPtoLP(MaximumValue), y, FPtoLP(MinimumValue), y);

         // An interval of zero or less would never carry the loops past the limits, so this check
         // keeps them from running forever.
         if (TickInterval > 0)
         {
            for (double val = OriginValue; val <= MaximumValue; val += TickInterval)
            {
               graphics.DrawLine(System.Drawing.Pens.Black, FPtoLP(val), y - TICKLEN, FPtoLP(val), y);
            }

            // Starts one step below the origin so the origin tick is not drawn a second time.
            for (double val = OriginValue - TickInterval; val >= MinimumValue; val -= TickInterval)
            {
               graphics.DrawLine(System.Drawing.Pens.Black, FPtoLP(val), y - TICKLEN, FPtoLP(val), y);
            }
         }

         if (MarkInterval > 0)
         {
            // StringFormat is shared base state, so alignment is set again before each group of
            // labels that depends on it.
            StringFormat.Alignment = System.Drawing.StringAlignment.Center;
            StringFormat.LineAlignment = System.Drawing.StringAlignment.Near;
            for (double val = OriginValue + MarkInterval; val <= MaximumValue; val += MarkInterval)
            {
               string mark = string.Format("{0}", val);
               DrawLabel(graphics, mark, MarksFont, System.Drawing.Color.Black, FPtoLP(val), y - TICKLEN, scale, 0);
            }

            for (double val = OriginValue - MarkInterval; val >= MinimumValue; val -= MarkInterval)
            {
               string mark = string.Format("{0}", val);
               DrawLabel(graphics, mark, MarksFont, System.Drawing.Color.Black, FPtoLP(val), y - TICKLEN, scale, 0);
            }

            // The loops skip the origin itself, so "0" is added only when the range spans zero;
            // range -5 to 5 with interval 1 gets labels at -5 to 5.
            if (MinimumValue < 0 && MaximumValue > 0)
            {
               DrawLabel(graphics, "0", MarksFont, System.Drawing.Color.Black, FPtoLP(0), y - TICKLEN, scale, 0);
            }
         }

         if (Title != null)
         {
            StringFormat.Alignment = System.Drawing.StringAlignment.Far;
            StringFormat.LineAlignment = System.Drawing.StringAlignment.Far;

            // The title sits at fixed logical coordinates, not relative to y, anchored at its
            // bottom-right corner by Far alignment.
            DrawLabel(graphics, Title, TitleFont, System.Drawing.Color.Black, 9000, 1300, scale, 0);
         }
      }
   }
}
