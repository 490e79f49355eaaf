/*
 * Hosts a single GraphControl, docked to fill the form, as a base for drawing an exam's spirometry
 * graph for printing. Subclasses fill in the virtual hooks. Update stores the exam, then calls
 * Initialise, ClearWaveforms and SetScale in that order, and resets the pen to the origin. The
 * control's DrawBackgroundOverlay event is wired to OnDrawPredicted, and subclasses can call
 * DrawArea from there to fill a predicted-value polygon. SetKeyLegend rebuilds the legend from the
 * predicted display mode, the selected test and the baseline and post stages. It picks colours or
 * dash styles depending on RenderGreyScale.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FenvoRo.Common;
using FenvoRo.Common.Examinations;

namespace MicroSpirometerApp.Printing
{
	internal class GraphWindow : Form
	{
        /// <summary>
        /// Fill colour used by DrawArea and by the predicted legend key.
        /// </summary>
        private Color colourArea = Color.DarkGray;
		private Color colourLine = Color.DarkGray;
		private GraphControl vipGraphControl1;
        private SpirometryColors traceColors = new SpirometryColors();

        /// <summary>
        /// Used for both the graph control's size and the form's client size, so the docked control
        /// starts out matching the form.
        /// </summary>
        const int _defaultGraphWidth = 409;
        const int _defaultGraphHeight = 469;

        MicroSpirometerApp.Predicteds.PredictedValuesList predictedValues;
        protected Exam exam;
        /// <summary>
        /// When true, SetKeyLegend draws every stage key in black and tells stages apart by dash
        /// style instead of colour.
        /// </summary>
        bool renderGreyScale = false;
        bool showExcludedTests;

        public bool ShowExcludedTests
        {
            get { return showExcludedTests; }
            set { showExcludedTests = value; }
        }

        public bool RenderGreyScale
        {
            get { return renderGreyScale; }
            set 
            { 
                // Setting true also makes the graph background white. Setting false leaves
                // GraphColor as it is and does not restore the AliceBlue set at construction.
                renderGreyScale = value;
                if (value) Graph.GraphColor = System.Drawing.Color.White;
            }
        }

        public SpirometryColors TraceColors
        {
            get { return traceColors; }
            set 
            { 
                traceColors = value;
                // A null value is stored, but the graph's live colour is then left unchanged.
                if (traceColors != null)
                    Graph.LiveColor = traceColors.LiveColor;
            }
        }

        /// <summary>
        /// Used to look up the legend strings by key (RPT_PREDICTED, RPT_BASE, RPT_POST_N).
        /// </summary>
        protected IResourceProvider rp;
        protected bool expiratoryOnly;
        public bool ExpiratoryOnly
        {
            get { return expiratoryOnly; }
            set
            {
                expiratoryOnly = value;
            }
        }
        protected bool showGrid;

        public GraphControl Graph
		{
			get { return vipGraphControl1; }
		}

		public MicroSpirometerApp.Predicteds.PredictedValuesList PredictedValues
		{
			get { return predictedValues; }
			set { predictedValues = value; }
		}

		public Color ColourPredictedArea
		{
			get { return colourArea; }
			set { colourArea = value; }
		}

		public Color ColourPredicedLine
		{
			get { return colourLine; }
			set { colourLine = value; }
		}

		/// <summary>
		/// Pen width of the predicted line, in graph units as the FVL predicted line.
		/// </summary>
		public float LineWidthPredicted = 30;

        public bool ShowGrid
        {
            get
            {
                return showGrid;
            }

            set
            {
                showGrid = value;
            }
        }

        public GraphWindow(IResourceProvider rp)
        {
            // InitializeComponent must run first because InitLive uses Graph, which it creates.
            // InitLive is virtual, so a subclass override runs here, before the subclass
            // constructor body.
            this.rp = rp;
            this.InitializeComponent();
            InitLive();
        }

		// ******************************************
		// Private methods
		// ******************************************

        private void InitializeComponent()
        {
            this.vipGraphControl1 = new MicroSpirometerApp.Printing.GraphControl();
            this.vipGraphControl1.BackColor = System.Drawing.Color.Transparent;
            this.vipGraphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vipGraphControl1.GraphColor = System.Drawing.Color.AliceBlue;
            this.vipGraphControl1.Location = new System.Drawing.Point(0, 0);
            this.vipGraphControl1.Name = "vipGraphControl1";
            this.vipGraphControl1.Size = new System.Drawing.Size(_defaultGraphWidth, _defaultGraphHeight);
            this.vipGraphControl1.TabIndex = 0;
            this.vipGraphControl1.TitleX = null;
            this.vipGraphControl1.TitleY = null;
            this.vipGraphControl1.DrawBackgroundOverlay += new GraphControl.GraphOverlayDrawHandler(this.OnDrawPredicted);
            // 
            // GraphWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            base.ClientSize = new System.Drawing.Size(_defaultGraphWidth, _defaultGraphHeight);
            this.Name = "GraphWindow";
            this.ResumeLayout(false);
        }

        public virtual void Initialise()
        {
        }

        public virtual void SetLanguageText()
        {
        }

        public virtual void SetScale(Exam exam)
        {

        }

        public virtual void Update(Exam exam, string selectedString)
        {
            // Initialise runs after the exam is stored, so an override can read it. The waveforms
            // are then cleared before SetScale sets the scale for the new exam.
            this.exam = exam;
            this.Initialise();
            this.ClearWaveforms();
            this.SetScale(exam);
            this.Graph.MoveTo(0.0, 0.0);
            // New live drawing uses the selected-test colour.
            Graph.LiveColor = TraceColors.SelectedColor;
        }

        public virtual void ClearWaveforms()
        {
            this.Graph.Waveforms.Clear();
        }

        public virtual void InitLive()
        {
            // Puts the pen back at the origin and invalidates both the form and the graph, so both
            // repaint.
            this.Graph.MoveTo(0.0, 0.0);
            this.Invalidate();
            this.Graph.Invalidate();
        }

        public virtual void SetKeyLegend(int numPosts, string selected, PredictedDisplayEnum predicted)
        {
            // The legend is built in this order: the predicted key (only for Area or Line), the
            // selected test, Base, then Post 1..N. For example, with Line, "T2" and numPosts 2,
            // the keys are Predicted, T2, Base, Post 1, Post 2.
            this.Graph.Legend.Clear();
            switch (predicted)
            {
                case PredictedDisplayEnum.Area:
                    this.Graph.Legend.Add(new GraphControl.Key(rp.GetString("RPT_PREDICTED"), this.ColourPredictedArea, true));
                    break;
                case PredictedDisplayEnum.Line:
                    // Same key as the Area case, with the same colour, except that the final flag
                    // is false.
                    this.Graph.Legend.Add(new GraphControl.Key(rp.GetString("RPT_PREDICTED"), this.ColourPredictedArea, false));
                    break;
            }

            // A null or empty selection adds no key.
            if (selected != null && selected != "")
            {
                this.Graph.Legend.Add(new GraphControl.Key(selected, TraceColors.SelectedColor));
            }

            // A negative numPosts adds no stage keys at all. A numPosts of 0 adds only Base.
            if (numPosts >= 0)
            {
                Color colour = Color.Black;
                DashStyle ds = DashStyle.Solid;
                if (RenderGreyScale)
                {
                    ds = TraceColors.GetStageDashStyle(0);
                }
                else
                {
                    colour = TraceColors.GetStageMainColor(0);
                }
                this.Graph.Legend.Add(new GraphControl.Key(rp.GetString("RPT_BASE"), colour, ds));

                for (int i = 1; i <= numPosts; i++)
                {
                    // Posts above 16 get no key. For example, numPosts 20 lists only Post 1 to
                    // Post 16.
                    if (i <= 16)
                    {
                        // The colour and dash style are reset for each stage, so greyscale keys
                        // stay black and colour keys stay solid.
                        colour = Color.Black;
                        ds = DashStyle.Solid;

                        if (RenderGreyScale)
                        {
                            ds = TraceColors.GetStageDashStyle(i);
                        }
                        else
                        {
                            colour = TraceColors.GetStageMainColor(i);
                        }
                        // RPT_POST_N is used as a format string with the stage number as argument
                        // 0.
                        this.Graph.Legend.Add(new GraphControl.Key(String.Format(rp.GetString("RPT_POST_N"), i), colour, ds));
                    }
                }
            }
        }


        // ******************************************
		// Virtual methods which are called by the UI
		// ******************************************

		protected virtual void OnDrawPredicted(System.Drawing.Graphics graphics)
		{
		}

		/// <summary>
		/// Empty hook for subclasses.
		/// </summary>
		protected virtual void OnDrawPredictedArea(System.Drawing.Graphics graphics)
		{
		}

		/// <summary>
		/// Empty hook for subclasses.
		/// </summary>
		protected virtual void OnDrawPredictedLine(System.Drawing.Graphics graphics)
		{
		}

		// ******************************************
		// Protected methods
		// ******************************************

		protected void DrawArea(System.Drawing.Graphics graphics, System.Drawing.Point[] poly)
		{
            // The caller's smoothing mode is saved so it can be restored once the fill is done.
            SmoothingMode hold = graphics.SmoothingMode;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Clipping to GraphRectangle keeps the filled polygon inside the plot area.
            graphics.SetClip(Graph.GraphRectangle);

            using (Brush brush = new SolidBrush(this.ColourPredictedArea))
            {
                graphics.FillPolygon(brush, poly);
            }
            // Clearing the clip and restoring smoothing lets later drawing on the same Graphics
            // work as before the call.
            graphics.ResetClip();
            graphics.SmoothingMode = hold;
        }
        
	}
}
