/*
 * Draws a flow-volume graph, with volume on the X axis and flow on the Y axis. Initialise sets
 * default ranges of 0 to 6 by -12 (or 0) to 12. SetScale widens these to fit the exam's largest
 * PEF and FVC and any predicted maxima, then SetGraphRanges keeps a 2:1 flow-to-volume ratio.
 * OnDrawPredicted uses predictedDisplay to choose between a filled predicted envelope and a
 * predicted triangle line, and the area falls back to a simpler shape or to the line when
 * predicted values are missing. An overlay handler adds a short vertical mark to each waveform
 * whose Tag carries a float array.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using FenvoRo.Common;
using FenvoRo.Common.Examinations;
using MicroSpirometerApp;
using MicroSpirometerApp.Predicteds;

namespace MicroSpirometerApp.Printing
{
	/// <remarks>
	/// Summary description for FVLWindow.
	/// </remarks>
	internal class FVLWindow : GraphWindow
	{
		/// <summary>
		/// Selects the predicted drawing style in OnDrawPredicted and, unless None, lets SetScale
		/// widen the axes to the predicted maxima; AllFvlWindow also passes it to SetKeyLegend.
		/// </summary>
		public PredictedDisplayEnum predictedDisplay = PredictedDisplayEnum.Area;

		public FVLWindow(IResourceProvider rp) : base(rp)
		{
			// Initialise runs before the overlay handler is attached, so the graph already has its
			// default ranges and grid.
			Initialise();
			
			// Add delegate to handle 'Graph_DrawGraphOverlay'
			this.Graph.DrawGraphOverlay += new GraphControl.GraphOverlayDrawHandler(Graph_DrawGraphOverlay);
		}
		
		public override void Initialise()
		{
			this.Graph.SetXRange(0.0, 6);
			// The default 6 by 12 ranges already keep the 2:1 ratio that ApplyAspectRatio enforces
			// later (6 * 2 = 12).
			this.Graph.SetYRange(expiratoryOnly ? 0 : -12, 12);

			this.Graph.SetTicks(1, 1);
			this.Graph.SetMarks(2, 2);

			// Grid spacing is one unit on both axes when shown; otherwise it is set to 0.
			if (showGrid == true)
			{
				this.Graph.GridX = this.Graph.GridY = 1.0;
			}
			else
			{
				this.Graph.GridX = this.Graph.GridY = 0.0;
			}
		}

		public override void SetLanguageText()
		{
			base.SetLanguageText();
			// Titles are built from resource strings, so both axis captions follow the current
			// language when SetLanguageText is called again.
			this.Graph.TitleX = rp.GetString("RPT_VOLUME") + " (" + rp.GetString("RPT_LITRES_ABBR") + ")";
			this.Graph.TitleY = rp.GetString("RPT_FLOW") + " (" + rp.GetString("RPT_LITRES_ABBR") + "/" + rp.GetString("RPT_SECONDS_ABBR") + ")";
			
		}

		/// <summary>
		/// Sets graph scale on an exam-objects results.
		/// </summary>
		/// <param name="exam">Exam objects whose PEF and FVC needs to be used for the new ranges.</param>
		public override void SetScale(Exam exam)
		{
			float maxPEF = 0;
			float maxFVC = 0;
			float maxPredicted = 0;

			if (exam != null)
			{
				// get max from exam results
				foreach (Test test in exam.Tests)
				{
					// Takes the largest PEF and FVC across all tests, looked up by the keys "PEF"
					// and "FVC"; with no tests both stay 0.
					if ((float)test.Measurements["PEF"].Value > maxPEF)
					{
						maxPEF = (float)test.Measurements["PEF"].Value;
					}
					if ((float)test.Measurements["FVC"].Value > maxFVC)
					{
						maxFVC = (float)test.Measurements["FVC"].Value;
					}
				}
			}

			if (maxPredicted > maxFVC)
			{
				maxFVC = maxPredicted;
			}

			float maxPredictedPef = 0f;
			float maxPredictedFvc = 0f;

			if (predictedDisplay != PredictedDisplayEnum.None)
			{
				try
				{
					// A predicted Max of -1 is treated as having no upper limit, so Actual + 1 is
					// used instead, e.g. an Actual FVC of 4.2 gives 5.2. Any exception here is
					// logged, and scaling goes on with whatever values were found.
					if (this.PredictedValues != null)
					{
						maxPredictedPef = PredictedValues.GetPredictedValue(FenvoRo.Spirometry.SpirometryParameter.PEF).Max;

						if (maxPredictedPef == -1)
						{
							maxPredictedPef = PredictedValues.GetPredictedValue(FenvoRo.Spirometry.SpirometryParameter.PEF).Actual + 1;
						}

						maxPredictedFvc = PredictedValues.GetPredictedValue(FenvoRo.Spirometry.SpirometryParameter.FVC).Max;

						if (maxPredictedFvc == -1)
						{
							maxPredictedFvc = PredictedValues.GetPredictedValue(FenvoRo.Spirometry.SpirometryParameter.FVC).Actual + 1;
						}
					}
				}
				catch (Exception ex)
				{
					ExceptionHandler.LogException(ex);
				}
			}

			if (maxPEF < maxPredictedPef)
			{
				maxPEF = maxPredictedPef;
			}

			if (maxFVC < maxPredictedFvc)
			{
				maxFVC = maxPredictedFvc;
			}

			// If either maximum is still 0, the default 6 L by 12 L/s graph is used. Otherwise
			// both are rounded up to whole units, e.g. PEF 8.3 becomes 9 and FVC 4.2 becomes 5.
			if (maxPEF == 0 || maxFVC == 0)
			{
				// apply graph rules here for empty graph
				maxPEF = 12;
				maxFVC = 6;
			}
			else
			{
				maxPEF = (float)Math.Ceiling(maxPEF);
				maxFVC = (float)Math.Ceiling(maxFVC);
			}

			// On narrow volume ranges, marks and ticks along X are every 1 L instead of the 2 set
			// by Initialise.
			if (maxFVC <= 5)
			{
				this.Graph.SetXMarks(1);
				this.Graph.SetXTicks(1);
			}

			// Volume (FVC) drives the X axis and flow (PEF) drives the Y axis.
			this.SetGraphRanges(maxFVC, maxPEF);
		}

		///-------------------------------------------------------------------
		/// <summary>
		/// Applies aspect ratio rules to X and Y values for min and max axis
		/// </summary>
		/// <param name="x">X Max Axis</param>
		/// <param name="y">Y Max Axis</param>
		///-------------------------------------------------------------------
		protected void ApplyAspectRatio(ref double x, ref double y)
		{
			// After this step y is always exactly twice x, and neither value shrinks. For example,
			// x=5 and y=9 gives y=10, while x=4 and y=10 gives x=5.
			double y1 = x * 2.0;

			if (y1 > y) // y is OK - use x to adjust value
			{
				y = y1;
			}
			else   // use y to adjust x value
			{
				x = y / 2;
			}
		}

		///-------------------------------------------------------------------
		/// <summary>
		/// Sets the ranges (axes) of the graph scale
		/// </summary>
		/// <param name="xMax">Max axis x</param>
		/// <param name="yMax">Max axis y</param>
		///-------------------------------------------------------------------
		protected void SetGraphRanges(double xMax, double yMax)
		{
			// The aspect ratio is applied before the negative flow limit is derived, so the
			// inspiratory half mirrors the adjusted yMax.
			ApplyAspectRatio(ref xMax, ref yMax);

			// The flow axis goes as far below 0 as above it unless the graph is expiratory only,
			// as Initialise sets it.
			double xMin = 0.0;
			double yMin = expiratoryOnly ? 0.0 : -yMax;

			// A failure to set the range is logged rather than thrown, so drawing can still
			// continue.
			try
			{
				this.Graph.SetXRange(xMin, xMax);
				this.Graph.SetYRange(yMin, yMax);
			}
			catch (Exception ex)
			{
				ExceptionHandler.LogException(ex);
			}
		}

		public override void InitLive()
		{
			base.InitLive();
		}   

		protected override void OnDrawPredicted(Graphics graphics)
		{
			// With None, no predicted marking is drawn.
			switch (predictedDisplay)
			{
				case PredictedDisplayEnum.Area:
					OnDrawPredictedArea(graphics);
					break;

				case PredictedDisplayEnum.Line:
					OnDrawPredictedLine(graphics);
					break;

				case PredictedDisplayEnum.None:
					break;
			}
		}

		protected override void OnDrawPredictedLine(Graphics graphics)
		{
			// Draws a triangle from the origin up to the predicted PEF at one tenth of the
			// predicted FVC, then down to the predicted FVC at zero flow. For example, FVC 4.0 and
			// PEF 8.0 give (0,0), (0.4,8) and (4,0). The triangle is skipped if either value is
			// missing or not positive.
			if ((PredictedValues != null) && (PredictedValues.Count > 0))
			{
				PredictedValue pv;

				pv = PredictedValues.GetPredictedValue(FenvoRo.Spirometry.SpirometryParameter.PEF);
				
				Single predictedPEF = 0;

				if (pv != null)
				{
					predictedPEF = pv.Actual;
				}

				pv = PredictedValues.GetPredictedValue(FenvoRo.Spirometry.SpirometryParameter.FVC);
				
				Single predictedFVC = 0;
				
				if (pv != null)
				{
					predictedFVC = pv.Actual;
				}

				if ((predictedPEF > 0) && (predictedFVC > 0))
				{
					// The previous smoothing mode is saved and restored so that later drawing on
					// the same Graphics is not changed.
					SmoothingMode previousMode = graphics.SmoothingMode;
					graphics.SmoothingMode = SmoothingMode.AntiAlias;

					using (Pen pen = new Pen(this.ColourPredicedLine, 30))
					{
						this.Graph.MoveTo(0.0, 0.0);
						this.Graph.LineTo(graphics, pen, predictedFVC / 10.0f, predictedPEF);
						this.Graph.LineTo(graphics, pen, predictedFVC, 0.0);
						// Resets the graph's current position to the origin after the line is
						// drawn.
						this.Graph.MoveTo(0.0, 0.0);
					}

					graphics.SmoothingMode = previousMode;
				}
			}
		}

		/// <summary>
		/// Draw predicted area for FVL graphs
		/// </summary>
		/// <param name="graphics"></param>
		/// <remarks>
		/// Draws predicted using area based on FVC and PEF min and max 
		/// values, does not use other predicted data or criteria.
		/// </remarks>
		protected override void OnDrawPredictedArea(Graphics graphics)
		{
			if ((this.PredictedValues != null) && (PredictedValues.Count > 0))
			{
				PredictedValue pValue;

				// The point count is fixed at 13 for the full shape; the simpler shape fills only
				// points 0 to 6 and draws those alone.
				Point[] points = new Point[13];
				// Holds two segments for IntersectPoints: the first from intersect[0] to
				// intersect[1], and the second from intersect[2] to intersect[3].
				Point[] intersect = new Point[4];

				// FVC and PEF min and max values (we need a composite over all parameters)
				pValue = PredictedValues.GetPredictedValue(FenvoRo.Spirometry.SpirometryParameter.FVC);
				Single minFVC = 0;
				Single maxFVC = 0;

				if (pValue != null)
				{
					minFVC = pValue.Min;
					maxFVC = pValue.Max;
				}

				pValue = PredictedValues.GetPredictedValue(FenvoRo.Spirometry.SpirometryParameter.PEF);
				Single minPEF = 0;
				Single maxPEF = 0;

				if (pValue != null)
				{
					minPEF = pValue.Min;
					maxPEF = pValue.Max;
				}

				pValue = PredictedValues.GetPredictedValue(FenvoRo.Spirometry.SpirometryParameter.FEF2575);
				Single minPF2575 = 0;
				Single maxPF2575 = 0;

				if (pValue != null)
				{
					minPF2575 = pValue.Min;
					maxPF2575 = pValue.Max;
				}

				pValue = PredictedValues.GetPredictedValue(FenvoRo.Spirometry.SpirometryParameter.FEF50);
				Single minPF50 = 0;
				Single maxPF50 = 0;

				if (pValue != null)
				{
					minPF50 = pValue.Min;
					maxPF50 = pValue.Max;
				}

				pValue = PredictedValues.GetPredictedValue(FenvoRo.Spirometry.SpirometryParameter.FEF25);
				Single minPF25 = 0;
				Single maxPF25 = 0;

				if (pValue != null)
				{
					minPF25 = pValue.Min;
					maxPF25 = pValue.Max;
				}

				// The full envelope needs every FEF minimum as well. A missing parameter leaves
				// its minimum at 0, which drops to the FVC/PEF-only shape, and if that shape's
				// values are also missing, only the line is drawn.
				if (minFVC > 0 &&
					minPEF > 0 &&
					minPF25 > 0 &&
					minPF50 > 0 &&
					minPF2575 > 0)
				{

					// Points 0 to 6 trace the upper boundary from the max values, through
					// FEF25-75, FEF50 and FEF25 at 1/4, 1/2 and 3/4 of max FVC. Points 7 to 10
					// return along the min values. All points are converted to device pixels here,
					// so they depend on the axis ranges at the time of drawing.
					points[0].X = this.Graph.AxisX.FPtoLP(0.0);
					points[0].Y = this.Graph.AxisY.FPtoLP(0.0);

					points[1].X = this.Graph.AxisX.FPtoLP(minFVC / 10.0f);
					points[1].Y = this.Graph.AxisY.FPtoLP(maxPEF);

					points[2].X = this.Graph.AxisX.FPtoLP(maxFVC / 10.0f);
					points[2].Y = this.Graph.AxisY.FPtoLP(maxPEF);

					points[3].X = this.Graph.AxisX.FPtoLP(maxFVC / 4.0f);
					points[3].Y = this.Graph.AxisY.FPtoLP(maxPF2575);

					points[4].X = this.Graph.AxisX.FPtoLP(maxFVC / 2.0f);
					points[4].Y = this.Graph.AxisY.FPtoLP(maxPF50);

					points[5].X = this.Graph.AxisX.FPtoLP(maxFVC * 3.0f / 4.0f);
					points[5].Y = this.Graph.AxisY.FPtoLP(maxPF25);

					points[6].X = this.Graph.AxisX.FPtoLP(maxFVC);
					points[6].Y = this.Graph.AxisY.FPtoLP(0.0);

					points[7].X = this.Graph.AxisX.FPtoLP(minFVC);
					points[7].Y = this.Graph.AxisY.FPtoLP(0.0);

					points[8].X = this.Graph.AxisX.FPtoLP(minFVC * 3.0f / 4.0f);
					points[8].Y = this.Graph.AxisY.FPtoLP(minPF25);

					points[9].X = this.Graph.AxisX.FPtoLP(minFVC / 2.0f);
					points[9].Y = this.Graph.AxisY.FPtoLP(minPF50);

					points[10].X = this.Graph.AxisX.FPtoLP(minFVC / 4.0f);
					points[10].Y = this.Graph.AxisY.FPtoLP(minPF2575);

					intersect[0].X = points[10].X;
					intersect[0].Y = points[10].Y;
					intersect[1].X = this.Graph.AxisX.FPtoLP(minFVC / 10.0f);
					intersect[1].Y = this.Graph.AxisY.FPtoLP(minPEF);
					intersect[2].X = this.Graph.AxisX.FPtoLP(0.0);
					intersect[2].Y = this.Graph.AxisY.FPtoLP(0.0);
					intersect[3].X = this.Graph.AxisX.FPtoLP(maxFVC/10.0f);
					intersect[3].Y = this.Graph.AxisY.FPtoLP(minPEF);

					// Point 11 is where the inner edge, running from point 10 towards minPEF at
					// minFVC/10, crosses the line from the origin to minPEF at maxFVC/10. This
					// keeps the inner boundary from overshooting before it closes back at the
					// origin.
					this.IntersectPoints(intersect, ref points[11]);

					points[12].X = this.Graph.AxisX.FPtoLP(0.0);
					points[12].Y = this.Graph.AxisY.FPtoLP(0.0);

					this.DrawArea(graphics, points);
				}
				else if (minFVC > 0 && minPEF > 0)
				{

					points[0].X = this.Graph.AxisX.FPtoLP(0.0);
					points[0].Y = this.Graph.AxisY.FPtoLP(0.0);

					points[1].X = this.Graph.AxisX.FPtoLP(minFVC / 10.0f);
					points[1].Y = this.Graph.AxisY.FPtoLP(maxPEF);

					points[2].X = this.Graph.AxisX.FPtoLP(maxFVC / 10.0f);
					points[2].Y = this.Graph.AxisY.FPtoLP(maxPEF);

					points[3].X = this.Graph.AxisX.FPtoLP(maxFVC);
					points[3].Y = this.Graph.AxisY.FPtoLP(0.0);

					points[4].X = this.Graph.AxisX.FPtoLP(minFVC);
					points[4].Y = this.Graph.AxisY.FPtoLP(0.0);

					intersect[0].X = points[4].X;
					intersect[0].Y = points[4].Y;
					intersect[1].X = this.Graph.AxisX.FPtoLP(minFVC / 10.0f);
					intersect[1].Y = this.Graph.AxisY.FPtoLP(minPEF);
					intersect[2].X = this.Graph.AxisX.FPtoLP(0.0);
					intersect[2].Y = this.Graph.AxisY.FPtoLP(0.0);
					intersect[3].X = this.Graph.AxisX.FPtoLP(maxFVC/10.0f);
					intersect[3].Y = this.Graph.AxisY.FPtoLP(minPEF);

					this.IntersectPoints(intersect, ref points[5]);

					points[6].X = this.Graph.AxisX.FPtoLP(0.0);
					points[6].Y = this.Graph.AxisY.FPtoLP(0.0);

					// Trims the unused slots, whose default (0,0) is the device top-left corner
					// rather than the graph origin, so they would distort the polygon.
					Array.Resize(ref points, 7);
					this.DrawArea(graphics, points);
				}
				else
				{
					this.OnDrawPredictedLine(graphics);
				}
			}
		}

		private bool IntersectPoints(Point[] inter, ref Point res)
		{
			// Uses parametric segment intersection: ua is the fraction along the first segment and
			// ub the fraction along the second, and both must lie within 0 to 1 for the segments
			// to cross. Parallel segments divide by zero, which gives infinity or NaN; both fail
			// the range test.
			float ua = ((float)(inter[0].Y - inter[2].Y) * (float)(inter[3].X - inter[2].X) -
						(float)(inter[0].X - inter[2].X) * (float)(inter[3].Y - inter[2].Y)) /
					   ((float)(inter[1].X - inter[0].X) * (float)(inter[3].Y - inter[2].Y) -
						(float)(inter[1].Y - inter[0].Y) * (float)(inter[3].X - inter[2].X));

			float ub = ((float)(inter[0].Y - inter[2].Y) * (float)(inter[1].X - inter[0].X) -
						(float)(inter[0].X - inter[2].X) * (float)(inter[1].Y - inter[0].Y)) /
						((float)(inter[1].X - inter[0].X) * (float)(inter[3].Y - inter[2].Y) -
						(float)(inter[1].Y - inter[0].Y) * (float)(inter[3].X - inter[2].X));

			bool retVal;

			if (ua >= 0 && ua <= 1.0f && ub >= 0 && ub <= 1.0f)
			{
				res.X = (int)(inter[0].X + ua * (inter[1].X - inter[0].X));
				res.Y = (int)(inter[0].Y + ua * (inter[1].Y - inter[0].Y));
				retVal = true;
			}
			else
			{
				// When the segments do not cross, the result becomes the graph origin, so the
				// polygon folds back to its starting point.
				res.X = Graph.AxisX.FPtoLP(0.0);
				res.Y = Graph.AxisY.FPtoLP(0.0);
				retVal = false;
			}

			return retVal;
		}
		private void Graph_DrawGraphOverlay(Graphics graphics)
		{
			this.DrawFev1Marks(graphics);
		}

		/// <summary>
		/// Draw marks for inspiration reversibility points
		/// </summary>
		/// <param name="graphics"></param>
		private void DrawFev1Marks(Graphics graphics)
		{
			// Marks are clipped to the plot rectangle, and the clip is reset at the end.
			graphics.SetClip(this.Graph.GraphRectangle);

			using (Pen pen = new Pen(Color.Black))
			{
				foreach (GraphControl.Waveform wave in this.Graph.Waveforms)
				{
					// Only waveforms tagged with a float array get a mark. Its first element is a
					// volume position on the X axis.
					float[] drawData = wave.Tag as float[];

					if (drawData != null)
					{
						try
						{
							float fevi = drawData[0];
							float y0 = 0.0f;
							float y1 = 0.0f;

							// Uses the first point at or beyond that volume. The mark rises 0.5
							// flow units from that point's flow, and if no point reaches it, a
							// zero-length line is drawn at zero flow.
							foreach (PointF point in wave.Points)
							{
								if (point.X >= fevi)
								{
									y0 = point.Y;
									y1 = point.Y + 0.5f;
									break;
								}
							}

							pen.Color = wave.Colour;
							this.Graph.DrawLine(graphics, pen, fevi, y0, fevi, y1);
						}
						catch (Exception ex)
						{
							// An error on one waveform is logged, and the remaining waveforms are
							// still marked.
							ExceptionHandler.LogException(ex);
						}
					}
				}
			}

			graphics.ResetClip();
		}


	}
}
