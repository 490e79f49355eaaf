/*
 * Sets up and draws a time–volume graph of spirometry tests: axis ranges, titles, predicted curves
 * and overlay marks. Initialise gives fixed default ranges, and SetScale widens them to the exam's
 * largest FVC and FET and to the predicted FVC. Predicted curves follow FVC·(1 − e^(−t/τ)), drawn
 * as a single line or as a band between the lower and upper limits. The constructor hooks the
 * graph's DrawGraphOverlay event, which draws FET marker lines and a stable indicator.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using FenvoRo.Common;
using FenvoRo.Common.Examinations;
using FenvoRo.Spirometry;

using static MicroSpirometerApp.Printing.GraphControl;

namespace MicroSpirometerApp.Printing
{
	internal class VTLWindow : GraphWindow
	{
		// ======================================================================
		protected const float defaultTimeScaleMin = -0.5f;
		/// <summary>
		/// Axis limits are in seconds and litres, matching the titles set in SetLanguageText; the
		/// child and relaxed maxima replace the time limit for young patients or relaxed-only
		/// display.
		/// </summary>
		protected const float defaultTimeScaleMax = 10.0f;
		protected const float defaultTimeScaleChildMax = 5.0f;
		protected const float defaultTimeScaleRelaxedMax = 20.0f;
		protected const float defaultTimeScaleChildRelaxedMax = 10.0f;
		protected const float defaultVolumeScaleMax = 8.0f;
		protected const float defaultVolumeScaleMin = -8.0f;
		protected const float defaultVolumeScaleExpOnlyMin = 0f;
		protected const float defaultTimeScaleTidalMin = 0f;
		protected const float defaultTimeScaleTidalMax = 30f;
		protected const float defaultVolumeScaleTidalMax = 6f;
		protected const float defaultVolumeScaleTidalMin = -6f;

		private bool expiratory = true;

		//---------------------------------------------------
		private bool relaxedOnly = false;
		/// <summary>
		/// Dash pattern for the FET marker lines; GDI+ dash lengths are multiples of the pen width.
		/// </summary>
		private float[] dashPattern = new float[] { 200f, 200f };
		/// <summary>
		/// Time in seconds of the stable indicator line; zero or less hides it.
		/// </summary>
		private float m_stableIndicatorTime = 0.0f;
		public bool RelaxedOnly
		{
			get { return this.relaxedOnly; }
			// Setting this re-runs Initialise, so the default time maximum switches between 10 s
			// and 20 s at once.
			set 
			{ 
				this.relaxedOnly = value;
				Initialise();
			}
		}

		public float StableIndicatorTime
		{
			get { return m_stableIndicatorTime; }
			set { m_stableIndicatorTime = value; }
		}

		public bool Expiratory
		{
			get { return this.expiratory; }
			// This only flips the sign of the predicted curves; nothing is redrawn here.
			set
			{
				this.expiratory = value;
			}
		}

		public float[] DashPattern
		{
			get { return this.dashPattern; }
			set
			{
				this.dashPattern = value;
			}
		}
		//---------------------------------------------------

		public PredictedDisplayEnum predictedDisplay = PredictedDisplayEnum.Area;

		/// <summary>
		/// Number of trailing curve points BestVtlWindow spreads out so a best-test curve ends at
		/// its FET; zero turns that off.
		/// </summary>
		public int vtTimeCompensationIncPoints = 5;

		// ======================================================================
		public VTLWindow(IResourceProvider rp) : base(rp)
		{
			Initialise();

			this.Graph.DrawGraphOverlay += new GraphControl.GraphOverlayDrawHandler(Graph_DrawGraphOverlay);
		}

		// ======================================================================
		public override void Initialise()
		{
			// Default ranges are time −0.5 to 10 s (20 s when relaxed only) and volume −8 to 8 L,
			// or 0 to 8 L when expiratoryOnly, with ticks every 1 and marks every 2.
			Graph.SetXRange(defaultTimeScaleMin, relaxedOnly ? defaultTimeScaleRelaxedMax : defaultTimeScaleMax);
			Graph.SetYRange(expiratoryOnly ? defaultVolumeScaleExpOnlyMin : defaultVolumeScaleMin,
						defaultVolumeScaleMax);
			Graph.SetTicks(1, 1);
			Graph.SetMarks(2, 2);

			if (showGrid)
				Graph.GridX = Graph.GridY = 1;
			else
				Graph.GridX = Graph.GridY = 0;
		}

		// ======================================================================
		public override void SetLanguageText()
		{
			base.SetLanguageText();
			Graph.TitleX = rp.GetString("RPT_TIME") + " (" + rp.GetString("RPT_SECONDS_ABBR") + ")";
			Graph.TitleY = rp.GetString("RPT_VOLUME") + " (" + rp.GetString("RPT_LITRES_ABBR") + ")";
		}

		// ======================================================================
		public override void SetScale(Exam exam)
		{
			// Every test is scanned for the largest FVC and, where present, the largest FET; a
			// null exam leaves both at zero.
			float largestFVC = 0f;
			float largestFET = 0f;
			if (exam != null)
			{
				foreach (Test aTest in exam.Tests)
				{
					if ((float)aTest.Measurements["FVC"].Value > largestFVC)
						largestFVC = (float)aTest.Measurements["FVC"].Value;

					if (aTest.Measurements.ContainsKey("FET"))
						if ((float)aTest.Measurements["FET"].Value > largestFET)
							largestFET = (float)aTest.Measurements["FET"].Value;
				}
			}

			float predictedFVC = 0.0F;
			// The predicted FVC upper limit is read only when a predicted display is chosen; a
			// failed lookup is logged and leaves it at zero.
			if (this.predictedDisplay != PredictedDisplayEnum.None)
			{
				// If the predicted is greater than the largest measured, take it as the maximum
				try
				{
					if (this.PredictedValues != null)
						predictedFVC = this.PredictedValues
											.GetPredictedValue(SpirometryParameter.FVC).Max;
				}
				catch (Exception ex)
				{
					ExceptionHandler.LogException(ex);
				}
			}

			// The predicted limit raises the scale only when some test has a measured FVC.
			if ((largestFVC > 0f) && (largestFVC < predictedFVC))
				largestFVC = predictedFVC;

			// The volume scale is at least 8 L, otherwise rounded up to a whole litre: 9.3 L gives
			// ±10 L, or 0 to 10 L when expiratoryOnly.
			if (largestFVC < defaultVolumeScaleMax)
				largestFVC = defaultVolumeScaleMax; // noticable smaller volume display
			else
				largestFVC = (float)Math.Ceiling(largestFVC);

			if (this.expiratoryOnly)
				Graph.SetYRange(0, largestFVC);
			else
				Graph.SetYRange(-largestFVC, largestFVC);

			float defaultTime = defaultTimeScaleMax;
			// Patients aged 10 or under get a 5 s default. Longer FETs are rounded up, so 12.4 s
			// gives 13 s.
			if ((exam != null) && (exam.Patient != null) && (exam.Patient.Age <= 10))
				defaultTime = defaultTimeScaleChildMax;

			if (largestFET < defaultTime)
				largestFET = defaultTime; // noticable smaller time display
			else
				largestFET = (float)Math.Ceiling(largestFET);

			// At 5 s or less, ticks and marks fall every second; otherwise the spacing already set
			// is kept.
			if (largestFET <= 5)
			{
				Graph.SetXTicks(1);
				Graph.SetXMarks(1);
			}

			float xMin = defaultTimeScaleMin;

			Graph.SetXRange(xMin, largestFET);
		}

		// ======================================================================
		protected override void OnDrawPredicted(Graphics graphics)
		{
			switch (this.predictedDisplay)
			{
				case PredictedDisplayEnum.Line:
					OnDrawPredictedLine(graphics);
					break;
				case PredictedDisplayEnum.Area:
					OnDrawPredictedArea(graphics);
					break;
				case PredictedDisplayEnum.None:
					break;
			}
		}

		// ======================================================================
		protected override void OnDrawPredictedLine(Graphics graphics)
		{
			if ((this.PredictedValues != null) && (this.PredictedValues.Count > 0))
			{
				float predictedPEF = this.PredictedValues.GetPredictedValue(SpirometryParameter.PEF).Actual;
				float predictedFVC = this.PredictedValues.GetPredictedValue(SpirometryParameter.FVC).Actual;

				if ((predictedPEF > 0) && (predictedFVC > 0))
				{
					// PEF values of 100 or more are capped at 99 so the log argument stays above
					// zero.
					predictedPEF = predictedPEF >= 100 ? 99 : predictedPEF;
					// τ = −1/ln(1 − PEF/100) makes the curve reach PEF% of FVC at 1 s; PEF 80
					// gives τ ≈ 0.62.
					float time_constant = -1f / (float)Math.Log(1f - (predictedPEF / 100f));

					SmoothingMode oldMode = graphics.SmoothingMode;
					graphics.SmoothingMode = SmoothingMode.AntiAlias;

					using (Pen pen = new Pen(this.ColourPredicedLine, this.LineWidthPredicted))
					{
						// The curve starts at the origin and is sampled every 0.25 s up to the X
						// maximum. Samples are shifted by the axis origin and negated when
						// Expiratory is false, and the position is reset to the origin afterwards.
						Graph.MoveTo(0.0, 0.0);

						for (float i = 0.00f; i < Graph.GetXMaxRange(); i += 0.25f)
						{
							float y = predictedFVC * (1.0f - (float)Math.Exp(-(double)i / time_constant));

							Graph.LineTo(graphics, pen, i + Graph.AxisX.OriginValue, expiratory ? y : -y);
						}

						Graph.MoveTo(0.0, 0.0);
					}

					graphics.SmoothingMode = oldMode;
				}
			}
		}

		// ======================================================================
		protected override void OnDrawPredictedArea(Graphics graphics)
		{
			if ((this.PredictedValues != null) && (this.PredictedValues.Count > 0))
			{
				float lowerPEF = this.PredictedValues.GetPredictedValue(SpirometryParameter.PEF).Min;
				float predictedPEF = this.PredictedValues.GetPredictedValue(SpirometryParameter.PEF).Actual;
				float upperPEF = this.PredictedValues.GetPredictedValue(SpirometryParameter.PEF).Max;

				float lowerFVC = this.PredictedValues.GetPredictedValue(SpirometryParameter.FVC).Min;
				float predictedFVC = this.PredictedValues.GetPredictedValue(SpirometryParameter.FVC).Actual;
				float upperFVC = this.PredictedValues.GetPredictedValue(SpirometryParameter.FVC).Max;

				List<Point> points = new List<Point>(200);

				float time_constant;
				// All six limits must be positive to draw a band; otherwise the method falls back
				// to the single predicted line.
				if ((predictedPEF > 0) && (lowerPEF > 0) && (upperPEF > 0) &&
					(predictedFVC > 0) && (lowerFVC > 0) && (upperFVC > 0))
				{
					//Set the max at 99% for consistency. 
					predictedPEF = predictedPEF >= 100 ? 99 : predictedPEF;
					upperPEF = upperPEF >= 100 ? 99 : upperPEF;
					lowerPEF = lowerPEF >= 100 ? 99 : lowerPEF;

					time_constant = -1f / (float)(Math.Log(1.0f - (lowerPEF / 100f)));

					// The lower curve runs forward from 0 to 20 s and the upper one back from 20
					// to 0 s, so the 162 points trace one closed outline for DrawArea. The band
					// always spans 20 s, whatever the axis range.
					for (float i = 0f; i <= 20.0f; i += 0.25f)
					{
						float y = lowerFVC * (1.0f - (float)Math.Exp(-(double)i / time_constant));

						float thisVTL = expiratory ? y : -y;

						points.Add(new Point(Graph.AxisX.FPtoLP(i + Graph.AxisX.OriginValue),
											Graph.AxisY.FPtoLP(thisVTL)));
					}

					//Now draw at the Upper
					time_constant = -1f / (float)(Math.Log(1.0f - upperPEF / 100.0f));

					for (float i = 20.0f; i >= 0.0f; i -= 0.25f)
					{
						float y = upperFVC * (1.0f - (float)Math.Exp(-(double)i / time_constant));

						float thisVTL = expiratory ? y : -y;

						points.Add(new Point(Graph.AxisX.FPtoLP(i + Graph.AxisX.OriginValue),
											Graph.AxisY.FPtoLP(thisVTL)));
					}

					DrawArea(graphics, points.ToArray());
				}
				else
				{
					OnDrawPredictedLine(graphics);
				}
			}
		}

		private void Graph_DrawGraphOverlay(System.Drawing.Graphics graphics)
		{
			DrawFetLines(graphics);
			DrawStableIndicator(graphics);
		}

		private void DrawFetLines(Graphics graphics)
		{
			float[] fet;
			float xValue, yMax, y;

			graphics.SetClip(Graph.GraphRectangle);

			foreach (Waveform wf in Graph.Waveforms)
			{
				// Only waveforms whose Tag is a float array get a line. It is drawn at X = the
				// array's first element, dashed in the waveform colour, from zero up to the
				// waveform's highest Y. Errors such as an empty array are logged and that waveform
				// is skipped.
				fet = wf.Tag as float[];

				if (fet != null)
				{
					try
					{
						xValue = fet[0];
						yMax = 0.0F;

						foreach (PointF p in wf.Points)
						{
							if (p.Y > yMax)
								yMax = p.Y;
						}

						y = 0.0F;
						using (Pen pen = new Pen(wf.Colour))
						{
							pen.DashStyle = DashStyle.Dash;
							pen.DashPattern = DashPattern;
							Graph.DrawLine(graphics, pen, xValue, y, xValue, yMax);
						}
					}
					catch (Exception ex)
					{
						ExceptionHandler.LogException(ex);
					}
				}
			}

			graphics.ResetClip();
		}

		private void DrawStableIndicator(Graphics graphics)
		{
			if (m_stableIndicatorTime > 0.0f)
			{
				//Draw a Green line to the Time axis
				Color lineCol = Color.Green;

				Graph.SetTransform(graphics);
				SmoothingMode saveMode = graphics.SmoothingMode;
				graphics.SmoothingMode = SmoothingMode.AntiAlias;
				// A green line spans the whole Y axis at the indicator time, with a label beside
				// it.
				using (Pen stableIndicatorPen = new Pen(lineCol, defaultTimeScaleRelaxedMax))
				{
					Graph.DrawLine(graphics, stableIndicatorPen, m_stableIndicatorTime, Graph.AxisY.MinimumValue,
									m_stableIndicatorTime, Graph.AxisY.MaximumValue);
				}

				// A new near-aligned StringFormat is assigned to the X axis and stays assigned
				// after this call.
				Graph.AxisX.StringFormat = new StringFormat();
				Graph.AxisX.StringFormat.Alignment = StringAlignment.Near;

				using (Font font = new Font("Tahoma", 11.00f, FontStyle.Bold))
				{
					Graph.AxisX.DrawLabel(graphics, "  " + rp.GetString("TidalStableReadyMessage"), 
							font, lineCol, Graph.AxisX.FPtoLP(m_stableIndicatorTime), 9000, 0f, 0f);
				}

				graphics.SmoothingMode = saveMode;
			}
		}
	}
}
