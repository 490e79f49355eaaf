/*
 * Extends the base flow window for printing. After the base update, it adds one waveform for each
 * of the exam's best tests, built from that test's 50 stored sample bytes. Traces are coloured by
 * test index, or drawn in black with a per-index dash style when rendering in greyscale. The key
 * legend is then set from the index of the last best test.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using FenvoRo.Common;
using FenvoRo.Common.Examinations;
using FenvoRo.Spirometry;
using FenvoRo.WindowsForms;

namespace MicroSpirometerApp.Printing
{
	internal class BestFvlWindow : FVLWindow
	{
		public BestFvlWindow(IResourceProvider rp)
			: base(rp)
		{
			SetLanguageText();

			this.BackColor = Color.White;
		}

	
		public override void SetLanguageText()
		{
            base.SetLanguageText();	
		}

		public override void Update(Exam exam, string selectedString)
		{
            base.Update(exam, selectedString);

            if (exam != null )
            {
                for (int i = 0; i < exam.BestTests.Count; i++)
                {
                    Color col;
                    DashStyle style = DashStyle.Solid;
                    // In greyscale every trace is black, so the tests are told apart only by dash
                    // pattern.
                    if (RenderGreyScale)
                    {
                        col = Color.Black;
                        style = TraceColors.GetStageDashStyle(i);
                    }
                    else
                    {
                        col = TraceColors.GetStageMainColor(i);
                    }

                    GraphControl.Waveform waveform = new GraphControl.Waveform(String.Empty, 1.0f, 1.0f, col, 1, 51, false, style);

                    //Fvc represents exp time now (25.07.2007)
                    float timeS = ((SpirometryTest)exam.BestTests[i]).GraphFVC / 49.0f;
                    // Sample bytes run 0 to 255, so 255 maps to GraphPEF. With a PEF of 510, a
                    // byte of 128 plots at 256.
                    float flow = ((SpirometryTest)exam.BestTests[i]).GraphPEF / 255.0f;

                    byte[] data = ((SpirometryTest)exam.BestTests[i]).GraphData;

                    // An extra leading point at (0,0) means each trace starts at the origin.
                    // Sample 0 is also plotted at X = 0, above it.
                    waveform.Points.Add(new PointF(0.0f, 0.0f));
                    // GraphData must hold at least 50 bytes; point j is placed at j of 49 steps,
                    // so the last lands at the end.
                    for (int j = 0; j < 50; j++)
                    {
                        PointF pt = new PointF();
                        pt.X = (j * timeS);
                        pt.Y = data[j] * flow;
                        waveform.Points.Add(pt);
                    }

                    this.Graph.Waveforms.Add(waveform);
                    // The graph is invalidated once per added waveform, not once after the loop.
                    this.Graph.Invalidate();
                }

                // The index passed is the last best test's, so with no best tests it is -1.
                SetKeyLegend(exam.BestTests.Count - 1, selectedString, this.predictedDisplay);
            }

            this.Invalidate();
        }
	}
}
