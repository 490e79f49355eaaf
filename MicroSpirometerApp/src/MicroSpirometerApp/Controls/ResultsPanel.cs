/*
 * Builds a hidden panel once, then each ShowOldResults call rebuilds its contents from one exam.
 * It disposes the previous graph windows and adds a flow-volume and a volume-time window through
 * AddGraph. It refills the list view with a header, one row per test, one bold row per best test
 * and an optional predicted row. Then it sets the interpretation line and brings the panel to the
 * front, and the parameters array fixes the column order that AddRow and the predicted row both
 * follow.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FenvoRo.Common;
using FenvoRo.Spirometry;
using FenvoRo.Spirometry.Display;
using FenvoRo.Spirometry.Interpretations;
using FenvoRo.Spirometry.Quality;
using FenvoRo.Spirometry.Settings;
using MicroSpirometerApp.Predicteds;
using MicroSpirometerApp.Printing;
using MicroSpirometerApp.Properties;

namespace MicroSpirometerApp.Controls
{
    /// <summary>
    /// Shows an uploaded exam on screen: the best flow-volume and volume-time graphs, drawn by the
    /// report's graph windows, a row per test with its results and quality, the predicted values
    /// and the interpretation. Close hides the panel again.
    /// </summary>
    public class ResultsPanel : UserControl
    {
        /// <summary>
        /// Column order of the results table; the header loop, AddRow and the predicted row all
        /// walk this array, so their cells line up under the same headings.
        /// </summary>
        private static readonly SpirometryParameter[] parameters =
        {
            SpirometryParameter.FEV1, SpirometryParameter.FVC, SpirometryParameter.FEV1_FVC,
            SpirometryParameter.PEF, SpirometryParameter.FEF2575, SpirometryParameter.FEF75
        };

        private readonly TableLayoutPanel graphsPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
        private readonly ListView resultsListView = new ListView { Dock = DockStyle.Bottom, Height = 130, View = View.Details, FullRowSelect = true };
        private readonly List<GraphWindow> graphWindows = new List<GraphWindow>();
        private readonly Label interpretationLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };

        public ResultsPanel()
        {
            graphsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            graphsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            Panel bottomPanel = new Panel { Dock = DockStyle.Bottom, Height = 34 };
            Button closeButton = new Button { Text = Resources.CLOSE, Dock = DockStyle.Right };
            closeButton.Click += delegate { Hide(); };
            bottomPanel.Controls.Add(interpretationLabel);
            bottomPanel.Controls.Add(closeButton);
            // WinForms docks the last added control first, so bottomPanel takes the bottom strip,
            // the list view sits above it and graphsPanel fills what is left.
            Controls.Add(graphsPanel);
            Controls.Add(resultsListView);
            Controls.Add(bottomPanel);
            BackColor = Color.White;
            Visible = false;
        }

        public void ShowOldResults(PredictedValuesList predicted, SpirometryExam exam)
        {
            IResourceProvider rp = new LocalisedResourceProvider(Resources.ResourceManager);

            // Clearing the cells and disposing the old windows first keeps repeated calls from
            // stacking graphs or keeping released windows in the layout.
            graphsPanel.Controls.Clear();
            foreach (GraphWindow window in graphWindows)
                window.Dispose();
            graphWindows.Clear();
            AddGraph(new BestFvlWindow(rp), predicted, exam);
            AddGraph(new BestVtlWindow(rp), predicted, exam);

            ParameterFormatter formatter = new ParameterFormatter(rp, FlowUnit.Lps);
            ResultFormatter resultFormatter = new ResultFormatter(rp);
            IQualityStringProvider quality = new AtsQualityStringProvider(new AtsQualityCheckDisplayPriority(false), rp);
            // Clear drops columns as well as rows, so the headers are rebuilt on each call; the
            // unnamed first column carries the stage text.
            resultsListView.Clear();
            resultsListView.Columns.Add("", 90);
            foreach (SpirometryParameter parameter in parameters)
                resultsListView.Columns.Add(rp.GetString(parameter.ToString()), 80);
            resultsListView.Columns.Add(rp.GetString("QUALITY"), 150);
            resultsListView.Columns.Add(rp.GetString("DATE"), 130);

            // Each test row ends with its ATS quality text and its time in the current culture's
            // short date and short time pattern.
            foreach (SpirometryTest test in exam.Tests)
                AddRow(resultFormatter.GetTestStageString(test.Stage, test.BestTest), test, formatter,
                    quality.GetString((short)test.AtsQuality), test.DateTime.ToString("g"));
            // Best tests are listed again, in bold, with empty quality and date cells.
            foreach (SpirometryTest test in exam.BestTests)
                AddRow(resultFormatter.GetTestStageString(test.Stage, test.BestTest), test, formatter, "", "").Font =
                    new Font(resultsListView.Font, FontStyle.Bold);
            // The predicted row appears only when a list is given; a parameter with no predicted
            // value gets an empty cell so the later cells stay in their columns.
            if (predicted != null)
            {
                ListViewItem row = resultsListView.Items.Add(rp.GetString("RPT_PREDICTED"));
                foreach (SpirometryParameter parameter in parameters)
                {
                    PredictedValue value = predicted.GetPredictedValue(parameter);
                    row.SubItems.Add(value == null ? "" : formatter.GetFormattedValueWithUnits(parameter, value.Actual));
                }
            }

            InterpretationStringProvider interpretations = new InterpretationStringProvider(rp);
            // Left empty when the exam has no interpretation.
            interpretationLabel.Text = exam.Interpretation == null ? "" : rp.GetString("INTERPRETATION") + ": "
                + interpretations.GetInterpretation(exam.Interpretation.Value) + " (" + interpretations.GetSource(exam.Interpretation.Source) + ")";

            Show();
            BringToFront();
        }

        /// <summary>
        /// Looks each parameter up in the test's measurements by its enum name; a missing one
        /// leaves an empty cell. The row is returned so the caller can restyle it.
        /// </summary>
        private ListViewItem AddRow(string stage, SpirometryTest test, ParameterFormatter formatter, string quality, string date)
        {
            ListViewItem row = resultsListView.Items.Add(stage);
            foreach (SpirometryParameter parameter in parameters)
            {
                FenvoRo.Common.Examinations.IMeasurement measurement;
                row.SubItems.Add(test.Measurements.TryGetValue(parameter.ToString(), out measurement)
                    ? formatter.GetFormattedValueWithUnits(parameter, (float)measurement.Value) : "");
            }
            row.SubItems.Add(quality);
            row.SubItems.Add(date);
            return row;
        }

        private void AddGraph(GraphWindow window, PredictedValuesList predicted, SpirometryExam exam)
        {
            window.PredictedValues = predicted;
            window.ShowGrid = true;
            window.TraceColors = new SpirometryColors();
            window.ExpiratoryOnly = true;
            window.Initialise();
            window.Update(exam, null);
            // The window's graph control is shown in the panel; the window keeps drawing its
            // predicted overlay.
            window.Graph.Dock = DockStyle.Fill;
            // A two-column TableLayoutPanel fills its cells in the order controls are added, so
            // the flow-volume graph lands left and the volume-time graph right.
            graphsPanel.Controls.Add(window.Graph);
            graphWindows.Add(window);
        }
    }
}
