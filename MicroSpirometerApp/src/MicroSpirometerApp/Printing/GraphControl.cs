using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;


namespace MicroSpirometerApp.Printing
	{
	/// <summary>
	/// Defines a control for showing graphed data.
	/// </summary>
	public class GraphControl : GraphBase
		{
		/// <summary>
		/// Defines the title of the X axis.
		/// </summary>
		private string m_titleX;
		/// <summary>
		/// Defines the title of the Y axis.
		/// </summary>
		private string m_titleY;
		/// <summary>
		/// Defines the rectangle where the actual graph curves are drawn.
		/// </summary>
		private RectangleF m_rectGraph;
		/// <summary>
		/// Waveforms drawn on the graph.
		/// </summary>
		private List<Waveform> m_waves;
		/// <summary>
		/// Bars drawn on the graph.
		/// </summary>
		private List<Bar> m_bars;
		/// <summary>
		/// Legend keys.
		/// </summary>
		private List<Key> m_legend;
		/// <summary>
		/// Graph interval X gridline
		/// </summary>
		private double m_gridX = 1;
		/// <summary>
		/// Graph interval Y gridline
		/// </summary>
		private double m_gridY = 1;
		/// <summary>
		/// One curve in graph coordinates; points are converted to logical units only when drawn.
		/// </summary>
		public class Waveform
			{
			/// <summary>
			/// List of points that make up the waveform.
			/// </summary>
			private List<PointF> m_points;
			/// <summary>
			/// Colour of drawing the wave form.
			/// </summary>
			private Color m_colour;
			/// <summary>
			/// Drawing thickness.
			/// </summary>
			private int m_thick;
			/// <summary>
			/// Draw from origin flag.
			/// </summary>
			private bool m_fromOrigin;
			/// <summary>
			/// DashStyle.
			/// </summary>
			protected System.Drawing.Drawing2D.DashStyle m_dashStyle;
			/// <summary>
			/// Get/Set the <see cref="System.Drawing.Drawing2D.DashStyle"/>.
			/// </summary>
			public System.Drawing.Drawing2D.DashStyle DashStyle
				{
				get { return m_dashStyle; }
				set { m_dashStyle = value; }
				}
			/// <summary>
			/// Get the points.
			/// </summary>
			public List<PointF> Points { get { return m_points; } }
			/// <summary>
			/// Get/Set the colours.
			/// </summary>
			public Color Colour { get { return m_colour; } set { m_colour = value; } }
			/// <summary>
			/// Get/Set the line thickness.
			/// </summary>
			public int Thickness { get { return m_thick; } set { m_thick = value; } }
			/// <summary>
			/// Get/Set draw from origin flag.
			/// </summary>
			public bool DrawFromOrigin { get { return m_fromOrigin; } set { m_fromOrigin = value; } }
			/// <summary>
			/// Default constructor
			/// </summary>
			/// <param name="colour"></param>
			/// <param name="Thick"></param>
			/// <param name="NumPoints"></param>
			public Waveform(Color colour, int Thick, int NumPoints)
				{
				this.m_colour = colour;
				this.m_thick = Thick;
				this.m_points = new List<PointF>(NumPoints);
				m_dashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
				}
			/// <summary>
			/// Default constructor
			/// </summary>
			/// <param name="colour"></param>
			/// <param name="Thick"></param>
			/// <param name="NumPoints"></param>
			public Waveform(Color colour, int Thick, System.Drawing.Drawing2D.DashStyle dashStyle, int NumPoints)
				{
				this.m_colour = colour;
				this.m_thick = Thick;
				this.m_points = new List<PointF>(NumPoints);
				m_dashStyle = dashStyle;
				}
			/// <summary>
			/// Constructor.
			/// </summary>
			public Waveform(string data, float xFactor, float yFactor, Color colour, int Thick, int NumPoints)
				{
				this.m_colour = colour;
				this.m_thick = Thick;
				this.m_points = new List<PointF>(NumPoints);
				SetData(data, xFactor, yFactor);
				m_dashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
				}
			/// <summary>
			/// Constructor with option to draw from origin.
			/// </summary>
			public Waveform(string data, float xFactor, float yFactor, Color colour, int Thick, int NumPoints, bool DrawFromOrigin)
				{
				this.m_colour = colour;
				this.m_thick = Thick;
				this.m_points = new List<PointF>(NumPoints);
				this.m_fromOrigin = DrawFromOrigin;
				SetData(data, xFactor, yFactor);
				m_dashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
				}
			/// <summary>
			/// Constructor with option to draw from origin.
			/// </summary>
			public Waveform(string data, float xFactor, float yFactor, Color colour, int Thick, int NumPoints, bool DrawFromOrigin,
																																													System.Drawing.Drawing2D.DashStyle dashStyle)
				{
				this.m_colour = colour;
				this.m_thick = Thick;
				this.m_points = new List<PointF>(NumPoints);
				this.m_fromOrigin = DrawFromOrigin;
				SetData(data, xFactor, yFactor);
				m_dashStyle = dashStyle;
				}
			/// <summary>
			/// Sets the wave data with scaling factors.
			/// </summary>
			public void SetData(string data, float xFactor, float yFactor)
				{
				// data should be in format x1,y1\n
				//									 x2,y2\n
				// etc.
				string[] samples = data.Split('\n');

				// Empty lines, such as the one after a trailing newline, are skipped; a line
				// without a comma throws when the second coordinate is read.
				for (uint i = 0; i < samples.Length; ++i)
					{
					if (samples[i].Length > 0)
						{
						string[] coordString = samples[i].Split(',');
						PointF point = new PointF();
						// Invariant culture keeps '.' as the decimal separator whatever the
						// regional settings; the factor scales raw values into axis units, e.g.
						// "2.5" with factor 10 gives 25.
						point.X = Single.Parse(coordString[0], System.Globalization.CultureInfo.InvariantCulture.NumberFormat) * xFactor;
						point.Y = Single.Parse(coordString[1], System.Globalization.CultureInfo.InvariantCulture.NumberFormat) * yFactor;
						this.Points.Add(point);
						}
					}
				}
			/// <summary>
			/// User object.
			/// </summary>
			private object tag;
			/// <summary>
			/// Get/Set the tag.
			/// </summary>
			public object Tag
				{
				get { return tag; }
				set { tag = value; }
				}
			}

		/// <summary>
		/// Delegate holds a method for drawing an overlay.
		/// </summary>
		/// <param name="graphics">Graphics object to draw with.</param>
		public delegate void GraphOverlayDrawHandler(Graphics graphics);

		/// <summary>
		/// Bars are always drawn from the origin, so only thickness and length place them.
		/// </summary>
		public class Bar
			{
			/// <summary>
			/// Bar colour.
			/// </summary>
			private Color colour;
			/// <summary>
			/// Bar thickness.
			/// </summary>
			private float thickness;
			/// <summary>
			/// Bar length.
			/// </summary>
			private float length;
			/// <summary>
			/// Get/Set the fill colours.
			/// </summary>
			public Color FillColour { get { return colour; } set { colour = value; } }
			/// <summary>
			/// Get/Set the thickness.
			/// </summary>
			public float Thickness { get { return thickness; } set { thickness = value; } }
			/// <summary>
			/// Get/Set the length.
			/// </summary>
			public float Length { get { return length; } set { length = value; } }
			/// <summary>
			/// Default constructor.
			/// </summary>
			public Bar(Color colour, float Thick)
				{
				this.colour = colour;
				thickness = Thick;
				}
			/// <summary>
			/// Length Constructor.
			/// </summary>
			public Bar(Color colour, float Thick, float Length)
				{
				this.colour = colour;
				thickness = Thick;
				length = Length;
				}
			}
		/// <summary>
		/// Legend key.
		/// </summary>
		public struct Key
			{
			/// <summary>
			/// Key legend text.
			/// </summary>
			public string Text;
			/// <summary>
			/// Key legend colour.
			/// </summary>
			public Color Colour;
			/// <summary>
			/// Bar flag.
			/// </summary>
			public bool Bar;
			/// <summary>
			/// Dash/solid line style key.
			/// </summary>
			public System.Drawing.Drawing2D.DashStyle DashStyle;
			/// <summary>
			/// Default constructor.
			/// </summary>
			public Key(string text, Color colour)
				{
				Text = text;
				Colour = colour;
				Bar = false; DashStyle = System.Drawing.Drawing2D.DashStyle.Solid; 
				}
			/// <summary>
			/// Default constructor.
			/// </summary>
			public Key(string text, Color colour, System.Drawing.Drawing2D.DashStyle dashStyle)
				{ 
				Text = text; 
				Colour = colour;
				Bar = false;
				DashStyle = dashStyle;
				}
			/// <summary>
			/// Default constructor.
			/// </summary>
			public Key(string text, Color colour, bool bar)
				{
				Text = text;
				Colour = colour;
				Bar = bar;
				DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
				}
			}
		// attributes
		public List<Waveform> Waveforms { get { return m_waves; } }
		/// <summary>
		/// The lists are returned directly; callers add or remove items in them and must invalidate
		/// the control to see the change.
		/// </summary>
		public List<Bar> Bars { get { return m_bars; } }
		public List<Key> Legend { get { return m_legend; } }
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("This sets the colour of the internal graph area")]
		public System.Drawing.Color GraphColor { get { return m_colGraphBack; } set { m_colGraphBack = value; } }
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("This sets the colour of the live curve")]
		public System.Drawing.Color LiveColor { get { return m_colLive; } set { m_colLive = value; } }
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("This sets the title of the X axis of the graph")]
		public string TitleX { get { return m_titleX; } set { m_titleX = value; AxisX.Title = m_titleX; } }
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("This sets the title of the Y axis of the graph")]
		public string TitleY { get { return m_titleY; } set { m_titleY = value; AxisY.Title = m_titleY; } }
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("This sets the X interval of the grid")]
		[System.ComponentModel.DefaultValue(1)]
		public double GridX { get { return m_gridX; } set { m_gridX = value; } }
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("This sets the Y interval of the grid")]
		[System.ComponentModel.DefaultValue(1)]
		public double GridY { get { return m_gridY; } set { m_gridY = value; } }
		// properties
		public RectangleF GraphRectangle { get { return m_rectGraph; } }
		// events
		/// <summary>
		/// Occurs when graph wants to draw a background overlay.
		/// </summary>
		public event GraphOverlayDrawHandler DrawBackgroundOverlay;
		/// <summary>
		/// Occurs when graph wants to draw an overlay.
		/// </summary>
		public event GraphOverlayDrawHandler DrawGraphOverlay;
		// fields
		private System.Drawing.Color m_colGraphBack = System.Drawing.Color.AliceBlue;
		private System.Drawing.Color m_colLive = System.Drawing.Color.Black;
		// constructor
		public GraphControl() : base()
			{
			// The axes must exist before the range, tick, mark and font settings below, which all
			// apply to them.
			this.AxisX = new AxisX();
			this.AxisY = new AxisY();
			// Logical-unit margin for the axis; the legend layout below also works in these units,
			// around a width of 10000.
			AxisX.Margin = 900;
			AxisX.ResizeFonts = true;
			AxisY.ResizeFonts = true;
			AxisY.VerticalTitle = false;
			SetXRange(0, 10);
			SetYRange(-12, 12);
			SetTicks(1, 1);
			SetMarks(2, 2);
			// Both fonts are created once here and shared by both axes, so they live as long as
			// the control.
			System.Drawing.Font mfont = new System.Drawing.Font("Tahoma", 10.0f, FontStyle.Regular);
			AxisX.MarksFont = mfont;
			AxisY.MarksFont = mfont;
			System.Drawing.Font font = new System.Drawing.Font("Tahoma", 10, FontStyle.Regular);
			AxisX.TitleFont = font;
			AxisY.TitleFont = font;
			Font = font;
			m_waves = new List<Waveform>(10);
			m_bars = new List<Bar>(10);
			m_legend = new List<Key>(5);
			// Double buffering stops flicker when waves are redrawn often.
			DoubleBuffered = true;
			}
		// methods
		/// <summary>
		/// Refresh the internal computed data.
		/// </summary>
		protected override void OnResize(System.EventArgs e)
			{
			base.OnResize(e);

			// Converts the axis limits to logical units so the graph rectangle follows the new
			// size; the fill, clipping and waves all depend on it.
			float lx = AxisX.FPtoLP(AxisX.MinimumValue);
			float ly = AxisY.FPtoLP(AxisY.MinimumValue);
			float lw = AxisX.FPtoLP(AxisX.MaximumValue) - lx;
			float lh = AxisY.FPtoLP(AxisY.MaximumValue) - ly;
			// reset the logical internal graph rectangle
			m_rectGraph = new RectangleF(lx, ly, lw, lh);

			Invalidate();
			}
		/// <summary>
		/// Draw ourselves.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
			{
			base.OnPaint(e);
			// The transform maps logical units to the device and must be set before drawing and
			// reset afterwards so later painting is unaffected.
			SetTransform(e.Graphics);
			DrawGraph(e.Graphics);
			e.Graphics.ResetTransform();
			}

		/// <summary>
		/// Draw the graph and all its elements.
		/// </summary> 
		/// <param name="graphics">Graphics object to draw with</param>
		public virtual void DrawGraph(System.Drawing.Graphics graphics)
			{
			// Order sets layering: background and grid first, then axes, waves, bars and overlay,
			// with the legend last so nothing covers it.
			DrawBackground(graphics);						// draw back and graph rectangle
			DrawGrid(graphics, m_gridX, m_gridY);
			DrawAxes(graphics);									// draw its axes
			DrawWaves(graphics);								// draw the other waveforms
			DrawBars(graphics);									// draw the bars
			if (DrawGraphOverlay != null)
				DrawGraphOverlay(graphics);
			DrawLegend(graphics);								// draw legend
			}
		/// <summary>
		/// Draw the background and the background overlay.
		/// </summary> 
		/// <param name="graphics">Graphics object to draw with</param>
		public override void DrawBackground(System.Drawing.Graphics graphics)
			{
			using (Brush brush = new SolidBrush(m_colGraphBack))
				graphics.FillRectangle(brush, m_rectGraph);
			if (DrawBackgroundOverlay != null)
				DrawBackgroundOverlay(graphics);
			}

		/// <summary>
		/// Draw the waveforms.
		/// </summary> 
		/// <param name="graphics">Graphics object to draw with</param>
		public virtual void DrawWaves(System.Drawing.Graphics graphics)
			{
			// The caller's smoothing mode is saved and restored because the Graphics object may be
			// shared with printing code.
			System.Drawing.Drawing2D.SmoothingMode smooth = graphics.SmoothingMode;
			graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			// Clipping keeps curves that go beyond the axis range inside the plot area.
			graphics.SetClip(m_rectGraph);

			if (m_waves.Count > 0)
				{
				using (Pen pen = new Pen(Color.Black))
					{
					PointF[] points;
					foreach (Waveform wave in m_waves)
						{
						// DrawLines needs at least two points, so waves with zero or one point are
						// skipped.
						if (wave.Points.Count > 1)
							{
							if (wave.DrawFromOrigin)
								{
								// create a temporary array for the points with an extra leading zero position
								points = new PointF[wave.Points.Count + 1];
								points[0].X = AxisX.FPtoLP(0);
								points[0].Y = AxisY.FPtoLP(0);
								// process each waveform fp coordinate and convert to LP
								for (int i = 0; i < wave.Points.Count; i++)
									{
									points[i + 1].X = AxisX.FPtoLP(wave.Points[i].X);
									points[i + 1].Y = AxisY.FPtoLP(wave.Points[i].Y);
									}
								}
							else
								{
								// create a temporary array for the points
								points = new PointF[wave.Points.Count];
								// process each waveform fp coordinate and convert to LP
								for (int i = 0; i < wave.Points.Count; i++)
									{
									points[i].X = AxisX.FPtoLP(wave.Points[i].X);
									points[i].Y = AxisY.FPtoLP(wave.Points[i].Y);
									}
								}
							// set the attribute of the pen
							pen.Color = wave.Colour;
							// The single pen is reused for every wave, so colour, width and dash
							// style are reset each time.
							pen.Width = wave.Thickness;
							pen.DashStyle = wave.DashStyle;
							// draw the wave using the logical co-ordinates
							graphics.DrawLines(pen, points);
							}
						}
					}
				}

			graphics.ResetClip();
			graphics.SmoothingMode = smooth;
			}
		/// <summary>
		/// Draws the bars.
		/// </summary> 
		/// <param name="graphics">Graphics object to draw with</param>
		public virtual void DrawBars(System.Drawing.Graphics graphics)
			{
			System.Drawing.Drawing2D.SmoothingMode smooth = graphics.SmoothingMode;
			graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			graphics.SetClip(m_rectGraph);

			if (Bars.Count > 0)
				{
					foreach (Bar bar in Bars)
						DrawBar(graphics, bar.FillColour, 0, 0, bar.Length, bar.Thickness);
				}

			graphics.ResetClip();
			graphics.SmoothingMode = smooth;
			}

		/// <summary>
		/// Draws a bar
		/// </summary>
		/// <param name="graphics">Graphics object to draw with</param>
		public void DrawBar(System.Drawing.Graphics graphics, System.Drawing.Color colour, float x_origin, float y_origin, float width, float height)
			{
			// convert from floating point X and Y co-ordinates to logical measures
			int lx = AxisX.FPtoLP(x_origin);
			// Logical values are rounded to whole numbers here, so very thin bars may collapse to
			// zero width.
			int ly = AxisY.FPtoLP(y_origin);
			// Width and height are end coordinates on the axes, not sizes, since the origin's
			// logical value is subtracted.
			int lw = AxisX.FPtoLP(width) - lx;
			int lh = AxisY.FPtoLP(height) - ly;
			// fill the bar rectangle
			Rectangle rect = new Rectangle(lx, ly, lw, lh);
			using (Brush brush = new SolidBrush(colour))
				graphics.FillRectangle(brush, rect);
			}

		/// <summary>
		/// Draws a bar
		/// </summary>
		public void DrawBar(System.Drawing.Color colour, float x_origin, float y_origin, float width, float height)
			{
			// get a drawing context for this control; it is released once the bar is drawn
			using (Graphics graphics = Graphics.FromHwnd(this.Handle))
				{
				SetTransform(graphics);
				DrawBar(graphics, colour, x_origin, y_origin, width, height);
				}
			}

		/// <summary>
		/// Calculates the maximum legend width.
		/// </summary>
		private int GetMaxLegendWidth(Graphics g, Font font)
			{
			int width = 0;
			foreach (Key key in Legend)
				{
				// Measured in pixels, then converted to world units by the caller.
				SizeF size = g.MeasureString(key.Text, font);		// pixels
				if (size.Width > width)
					width = (int)size.Width;
				}
			return width;
			}
		/// <summary>
		/// Draws the legend.
		/// </summary>
		/// <param name="graphics">Graphics object to draw with</param>
		public virtual void DrawLegend(System.Drawing.Graphics graphics)
			{
			// calculate the maximum width of the legend
			int width = (int)Math.Ceiling(AxisX.PixelToWorld(GetMaxLegendWidth(graphics, AxisY.TitleFont))) + 100;
			// calculate the length of the key, e.g "____" or ".....",
			int spacer = (int)Math.Ceiling(AxisX.PixelToWorld((int)graphics.MeasureString("Base", AxisY.TitleFont).Width));
			// The legend is anchored at the top right of a 10000 x 10000 logical area, and its
			// first key sits at Y 9500.
			RectangleF rect = new RectangleF(Axis.MAXDIM - width, 9500, width, AxisX.PixelToWorld(AxisY.TitleFont.Height));
			// draw the keys
			graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			foreach (Key key in Legend)
				{ 
				if (key.Bar)
					{
					using (Brush brush = new SolidBrush(key.Colour))
						graphics.FillRectangle(brush, rect.X - spacer, rect.Y + 5, spacer - 20, rect.Height - 5);					
					}
				else
					{
					// Width 30 is in logical units, so the key line scales with the control.
					using (Pen pen = new Pen(key.Colour, 30))
						{
						pen.DashStyle = key.DashStyle;
						graphics.DrawLine(pen, new PointF(rect.X - spacer, rect.Y + rect.Height / 2.0f), new PointF(rect.X - 20, rect.Y + rect.Height / 2.0f));
						}
					}
				// draw the legend text to the left closest to the base of the key line.
				AxisX.StringFormat.Alignment = System.Drawing.StringAlignment.Near;
				AxisX.StringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
				AxisX.DrawLabel(graphics, key.Text, AxisY.TitleFont, key.Colour, (int)rect.X, (int)(rect.Y + rect.Height / 2.0f), 1.0f, 0.0f);
				// Each following key goes 500 units lower, so a long legend can run into the plot.
				rect.Y -= 500;
				}
			}
		/// <summary>
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
			{
			this.SuspendLayout();
			// 
			// GraphControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Name = "GraphControl";
			this.ResumeLayout(false);
			}
		/// <summary>
		/// Recomputes the graph rectangle like OnResize does; call it after the axis ranges change
		/// without a resize.
		/// </summary>
		public void RedrawRec()
			{
			float lx = AxisX.FPtoLP(AxisX.MinimumValue);
			float ly = AxisY.FPtoLP(AxisY.MinimumValue);
			float lw = AxisX.FPtoLP(AxisX.MaximumValue) - lx;
			float lh = AxisY.FPtoLP(AxisY.MaximumValue) - ly;
			m_rectGraph = new RectangleF(lx, ly, lw, lh);
			this.Invalidate();
			}
		}
	} // end of namespace
