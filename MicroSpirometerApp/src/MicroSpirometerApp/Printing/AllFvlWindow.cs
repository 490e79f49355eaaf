using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using FenvoRo.Common;
using FenvoRo.Common.Examinations;
using FenvoRo.Spirometry;

namespace MicroSpirometerApp.Printing
{
	/// <remarks>
	/// Summary description for AllFvlWindow.
	/// </remarks>
	internal class AllFvlWindow : FVLWindow
	{
		public AllFvlWindow(IResourceProvider rp) : base(rp) 
		{
			this.SetLanguageText();
			// Set after the base constructor so it overrides any background it sets.
			this.BackColor = Color.White; // All trace uses a white background
		}
		
		public override void SetLanguageText()
		{
			base.SetLanguageText();
		}

		public override void Update(Exam exam, string selectedString)
		{
			base.Update(exam, selectedString);
			
			if (exam != null)
			{
				// Starts at -1 so the first test gets colour and dash index 0.
				int test_count = -1;

				foreach (Test test in exam.Tests)
				{
					test_count++;

					Color color;
					DashStyle dashStyle;

					if (RenderGreyScale == true) 
					{
						color = Color.Black;
						dashStyle = TraceColors.GetStageDashStyle(test_count);
					}
					else 
					{
						// Use colour - don't use dash style - looks weird
						dashStyle = DashStyle.Solid;
						color = TraceColors.GetStageMainColor(test_count);
					}

					GraphControl.Waveform waveform = new GraphControl.Waveform(
						"", 1.0f, 1.0f, color, 1, 51, false, dashStyle);

					// Graph data is 50 bytes: byte i is the flow at i of 49 steps up to GraphFVC,
					// and each byte 0-255 scales up to GraphPEF. E.g. GraphFVC 4.9 gives 0.1 L per
					// point.
					float x_scale = ((SpirometryTest)test).GraphFVC / 49f;
					float y_scale = ((SpirometryTest)test).GraphPEF / 255f;
					byte[] bData = ((SpirometryTest)test).GraphData;
					// An origin point is added first, so each waveform has 51 points, matching the
					// size given to the Waveform.
					waveform.Points.Add(new PointF(0, 0));

					for (int i = 0; i < 50; i++)
					{
						PointF point = new PointF();
						point.X = i * x_scale;
						point.Y = bData[i] * y_scale;
						waveform.Points.Add(point);
					}
						
					this.Graph.Waveforms.Add(waveform);
				}

				this.SetKeyLegend(exam.Tests.Count, selectedString, predictedDisplay);
			}
			
			// Redraw the window
			this.Invalidate();
		}
	}
}
