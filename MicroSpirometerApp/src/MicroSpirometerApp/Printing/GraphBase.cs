using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System;

namespace MicroSpirometerApp.Printing
{
	/// <summary>
	/// Base Graph control
	/// </summary>
	public class GraphBase : UserControl
	{
		System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }	
		#endregion

        /// <summary>
        /// Side of the square logical drawing space. SetTransform maps 0..10000 on each axis onto
        /// the whole client area, so drawing code works in these units whatever the control size.
        /// </summary>
        private const int CONST_LP_SIZE = 10000;

        private int gridlinePenWidth = 1;
        public int GridlinePenWidth
        {
            get { return gridlinePenWidth; }
            set { gridlinePenWidth = value; }
        }

        private int penWidth = 1;

		#region class GraphBase
		
		#region Graph propeties access methods

		private Axis m_x;
		public Axis AxisX
		{
			get { return m_x; }
			protected set { m_x = value; }
		}

		private Axis m_y;
		public Axis AxisY
		{
			get { return m_y; }
			protected set { m_y = value; }
		}

		#endregion

		#region Constructors and Overrides
		
		/// <summary>
		/// Constructor
		/// </summary>
		public GraphBase()
		{
			InitializeComponent();

			// The axes start null. A derived class must assign AxisX and AxisY through the
			// protected setters before the control gets a non-empty size or any range, tick or
			// draw method runs, because all of these dereference the axes.
			m_x = null;
			m_y = null;
			m_zoom = 1;
			m_moveToX = 0;
			m_moveToY = 0;
		}

		
		/// <summary>
		/// Resize event handler
		/// </summary>
		/// <param name="e">event arguments</param>
		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize (e);

			// The shorter client side is passed as the second argument to both axes. For example,
			// 600x400 gives X (600,400) and Y (400,400).
			if (this.ClientRectangle.Height < this.ClientRectangle.Width)
			{				
				// Skips a zero-sized client area, such as a minimized window.
				if (this.ClientRectangle.Width > 0 && this.ClientRectangle.Height > 0)
				{
					this.AxisX.Resize(this.ClientRectangle.Width,this.ClientRectangle.Height);
					this.AxisY.Resize(this.ClientRectangle.Height, this.ClientRectangle.Height);
				}
			}
			else
			{
				if (this.ClientRectangle.Width > 0 && this.ClientRectangle.Height > 0)
				{
					this.AxisX.Resize(this.ClientRectangle.Width,this.ClientRectangle.Width);
					this.AxisY.Resize(this.ClientRectangle.Height, this.ClientRectangle.Width);
				}
			}
		}

		/// <summary>
		/// Sets graphics transformation matrix
		/// </summary>
		/// <param name="graphics">Graphics object</param>
		public virtual void SetTransform(System.Drawing.Graphics graphics)
		{
			if (this.ClientRectangle.Width>0 && this.ClientRectangle.Height>0)
			{
				// Scales x by width/10000 and y by -height/10000, then shifts down by the height,
				// so logical y grows upward from the bottom edge. With a 400-pixel-high area,
				// logical y 0 lands on pixel row 400 and 10000 on row 0.
				System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix(
					(float)this.ClientRectangle.Width / CONST_LP_SIZE,0,
					0,
					(float)-this.ClientRectangle.Height / CONST_LP_SIZE ,
					0,
					this.ClientRectangle.Height);

				// Both 0 and 1 mean no zoom. Append applies the scale after the flip, so zooming
				// scales about the top-left pixel of the client area.
				if (m_zoom != 0 && m_zoom != 1)
                    matrix.Scale(m_zoom, m_zoom, System.Drawing.Drawing2D.MatrixOrder.Append);

				graphics.Transform = matrix;
			}

		}

		/// <summary>
		/// Sets horizontal ragne 
		/// </summary>
		/// <param name="min">muminum value</param>
		/// <param name="max">maximum value</param>
		public virtual void SetXRange(double min, double max)
		{
			m_x.SetRange(min,max);
		}

		public virtual double GetXMaxRange()
		{
			return m_x.MaximumValue;
		}

		/// <summary>
		/// Sets vertical ragne 
		/// </summary>
		/// <param name="min">muminum value</param>
		/// <param name="max">maximum value</param>
		public virtual void SetYRange(double min, double max)
		{
			m_y.SetRange(min,max);
		}

		public virtual void SetTicks(double xtick, double ytick)
		{
			m_x.TickInterval = xtick;
			m_y.TickInterval = ytick;
		}

		public virtual void SetXTicks(double xtick)
		{
			m_x.TickInterval = xtick;
		}

		public virtual void SetMarks(double xmarks, double ymarks)
		{
			m_x.MarkInterval = xmarks;
			m_y.MarkInterval = ymarks;
		}

		public virtual void SetXMarks(double xmarks)
		{
			m_x.MarkInterval = xmarks;
		}

		public virtual void DrawAxes(System.Drawing.Graphics graphics)
		{
			// The X axis sits at the logical height of y = 0, and the Y axis sits at the x
			// minimum, the left edge of the range.
			m_x.DrawAxis(graphics,m_y.FPtoLP(0),m_zoom);
			m_y.DrawAxis(graphics,m_x.FPtoLP(m_x.MinimumValue),m_zoom);
		}

		public virtual void DrawBackground(System.Drawing.Graphics graphics)
		{
            using (Pen pen = new Pen(System.Drawing.Color.Black))
			{
                // In logical units this frames x 0..9950 and y 50..10000.
                graphics.DrawRectangle(pen, 0, 50, CONST_LP_SIZE - 50, CONST_LP_SIZE - 50);
			}
		}

        public int PenWidth
        {
            get { return penWidth; }
            set { penWidth = value; }
        }

		/// <summary>
		/// Draws grid pattern
		/// </summary>
		/// <param name="graphics">Graphics object</param>
		/// <param name="xi">x offset</param>
		/// <param name="yi">y offset</param>
		public virtual void DrawGrid(System.Drawing.Graphics graphics, double xi, double yi)
		{
            using (Pen pen = new Pen(Brushes.LightGray, gridlinePenWidth))
			{
				// A zero step skips this set of lines. A nonzero step must be positive, or the
				// loops never reach their limit.
				if (xi!=0)
				{				
					// Lines right of the origin are stepped from the origin, and lines left of it
					// are stepped from MinimumValue. With min -2.5, origin 0 and step 1, the left
					// lines fall at -2.5, -1.5 and -0.5.
					double x = m_x.OriginValue + xi;
					while(x <= m_x.MaximumValue)
					{						
						this.DrawLine(graphics,pen,x,m_y.MaximumValue,x,m_y.MinimumValue);
						x+=xi;
					}					
					x = m_x.MinimumValue;
					while(x <= m_x.OriginValue)
					{
						this.DrawLine(graphics,pen,x,m_y.MaximumValue,x,m_y.MinimumValue);
						x+=xi;
					}

					// Drawn explicitly so the origin line appears even when stepping from
					// MinimumValue misses it.
					this.DrawLine(graphics,pen,m_x.OriginValue,m_y.MaximumValue,m_x.OriginValue,m_y.MinimumValue);
				}
				
				if (yi!=0)
				{
					// Unlike the vertical pass, this one starts at the origin itself.
					double y = m_y.OriginValue;
					while(y <= m_y.MaximumValue)
					{
						this.DrawLine(graphics,pen,m_x.MaximumValue,y,m_x.MinimumValue,y);
						y+=yi;
					}					
					y = m_y.MinimumValue;
					while(y <= m_y.OriginValue)
					{
						this.DrawLine(graphics,pen,m_x.MaximumValue,y,m_x.MinimumValue,y);
						y+=yi;
					}					
					this.DrawLine(graphics,pen,m_x.MaximumValue,m_y.OriginValue,m_x.MinimumValue,m_y.OriginValue);
				}
			}
		}

		/// <summary>
		/// Draws line in floating point graph coordinates
		/// </summary>
		/// <param name="graphics">Graphcis object</param>
		/// <param name="pen">Pen object to use</param>
		/// <param name="x1">x of start point</param>
		/// <param name="y1">y of start point</param>
		/// <param name="x2">x of end point</param>
		/// <param name="y2">y of end point</param>
		public virtual void DrawLine(System.Drawing.Graphics graphics, 
			System.Drawing.Pen pen,
			double x1, double y1, 
			double x2, double y2)
		{
			graphics.DrawLine(pen, m_x.FPtoLP(x1), m_y.FPtoLP(y1), m_x.FPtoLP(x2), m_y.FPtoLP(y2));
		}

		/// <summary>
		/// Draws line in LP graph coordinates
		/// </summary>
		/// <param name="graphics">Graphcis object</param>
		/// <param name="pen">Pen object to use</param>
		/// <param name="x1">x of start point</param>
		/// <param name="y1">y of start point</param>
		/// <param name="x2">x of end point</param>
		/// <param name="y2">y of end point</param>
		public virtual void DrawLine(System.Drawing.Graphics graphics, 
			System.Drawing.Pen pen,
			int x1, int y1, 
			int x2, int y2)

		{
			// The ints are treated as graph values and go through FPtoLP like the double overload.
			// They are not used directly as logical units.
			this.DrawLine(graphics,pen,(double)x1,(double)y1,(double)x2,(double)y2);
		}

		/// <summary>
		/// Sets graph pen cursor to specied position
		/// </summary>
		/// <param name="x">x in floating point graph coordinates</param>
		/// <param name="y">y in floating point graph coordinates</param>
		public virtual void MoveTo(double x, double y)
		{
			// The cursor is stored in logical units at this moment, so later axis range changes do
			// not move it. Before any MoveTo it sits at logical (0,0).
			this.m_moveToX = m_x.FPtoLP(x);
			this.m_moveToY = m_y.FPtoLP(y);
		}

		/// <summary>
		/// Draws line from pen cursor position to specified position.
		/// </summary>
		/// <param name="graphics">Graphics object</param>
		/// <param name="pen">Pen object</param>
		/// <param name="x">x in floating point graph coordinates</param>
		/// <param name="y">y in floating point graph coordinates</param>
		public virtual void LineTo(System.Drawing.Graphics graphics, 
			System.Drawing.Pen pen, 
			double x, double y)
		{
			int lx = m_x.FPtoLP(x);
			int ly = m_y.FPtoLP(y);
			// Each call advances the cursor, so one MoveTo followed by repeated LineTo calls draws
			// a connected polyline.
			graphics.DrawLine(pen, m_moveToX,m_moveToY, lx, ly);
			m_moveToX = lx;
			m_moveToY = ly;
		}

		/// <summary>
		/// Zooms the graph up or down
		/// </summary>
		/// <param name="factor">zooming factor, 1 will resets te zoom</param>
		public virtual void Zoom(float factor)
		{
			// A factor of 0 is ignored.
			if (factor!=0)
			{
				m_zoom = factor;
			}
		}


		#endregion
		#region class members

		private int m_moveToX;
		private int m_moveToY;
		private float m_zoom;

		#endregion

		#endregion class GraphBase
	}
}
