/*
 * Maps data values onto a fixed logical range of 0 to MAXDIM units, keeping a margin at each end,
 * and converts logical units to and from device pixels for printed graphs. SetRange computes the
 * scale and origin that FPtoLP and LPtoFP share, so it must run before those conversions, since
 * the scale starts at zero. Resize records the pixel width used by PixelToWorld and WorldToPixel,
 * and can shrink the fonts to fit. Derived classes implement DrawAxis and can call DrawLabel to
 * place text at a logical point under the caller's current transform.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;



namespace MicroSpirometerApp.Printing
{
	public abstract class Axis
	{
		/// <summary>
		/// Full logical extent of an axis; SetRange spreads the data range over this minus both
		/// margins.
		/// </summary>
		public const int MAXDIM = 10000;
		public const int TICKLEN = 150;

		/// <summary>
		/// One-element buffer that DrawLabel reuses on every call to push a point through
		/// Matrix.TransformPoints.
		/// </summary>
		protected Point[] p;

		private string		title;
		private int			m_org;
		private int			m_margin;
		private double		m_forg;
		private double		m_min;
		private double		m_max;
		private double		m_scale;
		private double		m_marks;
		private double		m_tick;
		private Font		fontMarks;
		private Font		fontTitle;
		// scaling parameters for when the fonts have to be resized
		private Font		fontMarksMax;
		private Font		fontTitleMax;
		private bool		resizeFonts;
		// putting the label of the axis rotated on its side
		private bool		verticalTitle;
		private StringFormat stringFormat;
		// pixel width
		protected float pixWidth;

		public abstract void DrawAxis(Graphics graphics, int y, float scale);

		#region Properties

		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		public int Origin
		{
			get { return m_org; }
		}

		public int Margin
		{
			get { return m_margin; }
			set { m_margin = value; }
		}

		public double OriginValue
		{
			get { return m_forg; }
		}

		public double MinimumValue
		{
			get { return m_min; }
		}

		public double MaximumValue
		{
			get { return m_max; }
		}

		public double ScaleFactor
		{
			get { return m_scale; }
		}

		public double MarkInterval
		{
			get { return m_marks; }
			set { m_marks = value; }
		}

		public double TickInterval
		{
			get { return m_tick; }
			set { m_tick = value; }
		}

		public Font MarksFont
		{
			get { return fontMarks; }
			set { fontMarks = fontMarksMax = value; }
		}

		public Font TitleFont
		{
			get { return fontTitle; }
			set { fontTitle = fontTitleMax = value; }
		}

		public bool ResizeFonts
		{
			get { return resizeFonts; }
			set { resizeFonts = value; }
		}

		public bool VerticalTitle
		{
			get { return verticalTitle; }
			set { verticalTitle = value; }
		}

		public StringFormat StringFormat
		{
			get { return stringFormat; }
			set { stringFormat = value; }
		}
		#endregion

		/// <summary>
		/// The default margin of 800 leaves 10000 - 2*800 = 8400 logical units for the data range.
		/// </summary>
		public Axis()
		{
			p = new Point[1];
			title = null;
			m_margin = 800;
			m_org = 0;
			m_min = 0.0;
			m_max = 0.0;
			m_scale = 0.0;
			m_tick = 0.0;
			m_marks = 0.0;
			fontMarks = new Font("Arial", 8.0f);
			fontTitle = new Font("Arial", 8.0f);
			stringFormat = new StringFormat();
		}

		public virtual void SetRange(double min, double max)
		{
			if (max <= min)
				throw new InvalidOperationException("test");

			m_min = min;
			m_max = max;
			// For example, with a margin of 800, min 0 and max 10, the scale is 8400 / 10 = 840
			// logical units per data unit.
			m_scale = (MAXDIM - 2 * m_margin) / (max - min);

			// A range that crosses zero puts the origin where the value zero falls. With min -2,
			// max 8 and scale 840, m_org = 800 + 1680 = 2480 and OriginValue is 0. Otherwise the
			// origin sits at the margin and stands for min.
			if ((min * max) < 0.0)
			{
				m_org = m_margin - (int)(m_min * m_scale);
				m_forg = 0.0;
			}
			else
			{
				m_org = m_margin;
				m_forg = m_min;
			}

		}

		public virtual void Resize(int graphPixels, float maxPix)
		{
			// A non-positive pixel count leaves both pixWidth and the fonts as they were.
			if (graphPixels > 0)
			{
				pixWidth = graphPixels;

				if (resizeFonts == true)
				{
					float MAX_PIXEL_WIDTH = 350;

					// first the marks font
					try
					{
						// The size scales by maxPix / 350, capped at the original size. A 10 pt
						// font with maxPix 175 becomes 5 pt; with maxPix 700 it stays at 10 pt.
						float szp = fontMarksMax.SizeInPoints * (maxPix / MAX_PIXEL_WIDTH);
						if (szp > fontMarksMax.SizeInPoints)
							szp = fontMarksMax.SizeInPoints;

						fontMarks = new Font(fontMarksMax.FontFamily, szp, fontMarksMax.Style);
					}
					catch (Exception x)
					{
						// If creating the font fails, the exception is logged and the previous
						// marks font stays in use.
						ExceptionHandler.LogException(x);
					}

					// take care of the title font
					try
					{
						float szp = fontTitleMax.SizeInPoints * (maxPix / MAX_PIXEL_WIDTH);
						if (szp > fontTitleMax.SizeInPoints)
							szp = fontTitleMax.SizeInPoints;

						fontTitle = new Font(fontTitleMax.FontFamily, szp, fontTitleMax.Style);
					}
					catch (Exception x)
					{
						ExceptionHandler.LogException(x);
					}
				}
			}
		}

		/// <summary>
		/// Maps (x, y) through the current transform to device coordinates. It then draws with a
		/// fresh transform whose linear part is only the optional scale and whose translation is
		/// that point, so the text is anchored there and rotated by `rotation` degrees about it.
		/// The caller's graphics state is restored at the end.
		/// </summary>
		public virtual void DrawLabel(Graphics graphics, string text, Font font, Color colour, int x, int y, float scale, float rotation)
		{
			// 1st: save this graphic's transform
			GraphicsState transform = graphics.Save();

			// 2nd: calculate the transform. Get the Y from the axis, and the X from the
			//		specified value.
			Matrix mat = graphics.Transform;
			this.p[0].X = x;
			this.p[0].Y = y;
			mat.TransformPoints(this.p);
			mat.Reset();

			// A scale of 0 or 1 leaves the matrix as identity, so the text is drawn at its natural
			// size.
			if (scale != 0.0f && scale != 1.0f)
				mat.Scale(scale, scale, MatrixOrder.Append);

			Matrix translation = new Matrix(mat.Elements[0], mat.Elements[1],
				mat.Elements[2], mat.Elements[3],
				Convert.ToSingle(this.p[0].X), Convert.ToSingle(this.p[0].Y));

			// Set the graphic's transform
			graphics.Transform = translation;
			graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
				
			// 3rd: Rotate the transform
			graphics.RotateTransform(rotation);

			// 4th: Draw the text
			using (Brush brush = new SolidBrush(colour))
			{
				graphics.DrawString(text, font, brush, 0.0f, 0.0f, stringFormat);
			}

			// 5th: restore the graphic's transform
			graphics.Restore(transform);
			mat.Dispose();
			translation.Dispose();
		}
		
		public virtual int FPtoLP(double FP)
		{
			// With the example above (origin 2480, value 0, scale 840), the value 3 maps to 2480 +
			// 3*840 = 4999; the cast truncates toward zero.
			return m_org + (int)((FP - m_forg) * m_scale);
		}

		public virtual double LPtoFP(int LP)
		{
			// This is the inverse of FPtoLP without truncation: LP 5000 gives (5000 - 2480) / 840
			// + 0 = 3.0.
			return (((double)LP - (double)m_org) / m_scale) + m_forg;
		}

		public virtual float PixelToWorld(int pixel)
		{
			// With pixWidth 1000, each pixel covers 10 logical units, so pixel 50 becomes 500.
			return (MAXDIM / this.pixWidth) * pixel;
		}

		public virtual int WorldToPixel(float world)
		{
			// This reverses PixelToWorld and truncates: world 505 with pixWidth 1000 gives pixel
			// 50.
			return (int)(world / (MAXDIM/ this.pixWidth));
		}

	}
}
