/*
 * Adds one time–volume curve per best test of an exam to the graph set up by the base VTL window.
 * Each test's GraphData gives 50 volume steps, each holding a scaled flow. The time for a step is
 * its volume divided by its flow, and the running sum of those times gives each point's X. The
 * curve's last points are then stretched so it ends exactly at the test's FET.
 */
using System;
using System.Windows.Forms;

using static MicroSpirometerApp.Printing.GraphControl;
using FenvoRo.Common;
using FenvoRo.Common.Examinations;
using FenvoRo.Spirometry;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MicroSpirometerApp.Printing
{
	class BestVtlWindow : VTLWindow
	{
		//---------------------------------------------------------------------
		public BestVtlWindow(IResourceProvider rp)
			: base(rp)
		{
			SetLanguageText();
			this.BackColor = Color.White;
		}

		//---------------------------------------------------------------------
		public override void SetLanguageText()
		{
			base.SetLanguageText();
		}

		//---------------------------------------------------------------------
		public override void Update(Exam exam, string selectedString)
		{
			base.Update(exam, selectedString);

			if (exam != null)
			{
				for (int testIndex = 0; testIndex < exam.BestTests.Count; testIndex++)
				{
					System.Drawing.Color lineColour;
					DashStyle dashStyle = DashStyle.Solid;
					// Greyscale output draws every test in black and tells them apart by dash
					// style; colour output gives each index its own colour and a solid line.
					if (RenderGreyScale)
					{
						lineColour = System.Drawing.Color.Black;

						dashStyle = TraceColors.GetStageDashStyle(testIndex);
					}
					else
					{
						lineColour = TraceColors.GetStageMainColor(testIndex);
					}

					Waveform curve = new Waveform("",
													1, 1,
													lineColour,
													1,		// lineWidth
													50,
													false, dashStyle);

					byte[] testBytes = ((SpirometryTest)exam.BestTests[testIndex]).GraphData;
					// A 1 in either of the two final slots is cleared to 0. That slot is then
					// skipped when plotting, and any zero there lowers nCount from 49.
					if (testBytes[49] == 1)
						testBytes[49] = 0;
					if (testBytes[48] == 1)
						testBytes[48] = 0;

					int nCount = 49;
					if (testBytes[49] == 0)
						nCount--;
					if (testBytes[48] == 0)
						nCount--;

					// Volume per step: GraphFVC 4.7 with both final slots zero gives nCount 47 and
					// a step of 0.1.
					float fIncrement = ((SpirometryTest)exam.BestTests[testIndex]).GraphFVC / nCount;
					float fPEF = ((SpirometryTest)exam.BestTests[testIndex]).GraphPEF / 255f;

					float fTimeOffset = 0;
					for (int i = 0; i < 50; ++i)
					{
						if (testBytes[i] != 0)
						{
							PointF pointAdd = new PointF();

							// Flow is the byte times GraphPEF/255, so with a step of 0.1, GraphPEF
							// 255 and byte 50, time advances by 0.002.
							fTimeOffset += (fIncrement / (testBytes[i] * fPEF));

							pointAdd.X = fTimeOffset;
							pointAdd.Y = i * fIncrement;

							curve.Points.Add(pointAdd);
						}
					}

					// Modify the last point on the waveform to be right, if needed
					IMeasurement fetMeasurement;
					exam.BestTests[testIndex].Measurements.TryGetValue(SpirometryParameter.FET.ToString(), out fetMeasurement);
					if ((fetMeasurement != null) && (vtTimeCompensationIncPoints > 0))
					{
						PointF pointModify;
						double diffFET = ((float)fetMeasurement.Value) - fTimeOffset;
						int numPointsToFix = vtTimeCompensationIncPoints;

						// Number of points to fix space between FET and last point
						if (numPointsToFix > curve.Points.Count)
							numPointsToFix = curve.Points.Count;

						// The gap between FET and the last plotted time is split into 2^n − 1
						// parts. Tail points move by 1, 2, 4 … parts and the last point is set to
						// FET, so n = 5 gives shifts of 1, 2, 4 and 8 of 31 parts, then the full
						// gap.
						double diffFETPart = diffFET / ((1L << numPointsToFix) - 1);

						// We need to fix last points equal to numPointsToFix in ranges
						int indexFirstPointInWaveform = curve.Points.Count - numPointsToFix;

						for (int i = 0; i < numPointsToFix - 1; i++)
						{
							//Fix up the points to be in equal divisions
							pointModify = curve.Points[indexFirstPointInWaveform + i];
							pointModify.X = (float)(pointModify.X + ((1L << i) * diffFETPart));
							curve.Points[indexFirstPointInWaveform + i] = pointModify;
						}

						// Fix up the last point
						pointModify = curve.Points[curve.Points.Count - 1];
						pointModify.X = (float)fetMeasurement.Value;
						curve.Points[curve.Points.Count - 1] = pointModify;
					}

					Graph.Waveforms.Add(curve);
					Graph.Invalidate();

				}   // test index go through all tests in the combination

				SetKeyLegend(exam.BestTests.Count - 1, selectedString, this.predictedDisplay);
			}
			this.Invalidate();
		}	// Update
	}	// BestVtlWindow
}
