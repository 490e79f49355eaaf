/*
 * Draws every test of an exam as volume–time traces on top of what the base VTLWindow renders.
 * Update builds one waveform per test from its 50-byte GraphData, scaled by GraphFVC and GraphPEF.
 * It can stretch the tail so the trace ends at the test's FET, then adds the waveform to Graph,
 * refreshes the legend and repaints.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using static MicroSpirometerApp.Printing.GraphControl;
using FenvoRo.Spirometry;
using FenvoRo.Spirometry.Settings;
using FenvoRo.Common.Examinations;
using FenvoRo.Common.Units;
using FenvoRo.Common;

namespace MicroSpirometerApp.Printing
{
    class AllVtlWindow : VTLWindow
    {
        public AllVtlWindow(FenvoRo.Common.IResourceProvider rp)
            : base(rp)
        {
            SetLanguageText();

            BackColor = Color.White;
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
                // Starts at -1 so the increment at the top of the loop gives the first test index
                // 0 when choosing its colour and dash style.
                int traceCounter = -1;
                foreach (Test test in exam.Tests)
                {
                    traceCounter++;

                    Color waveformColor;
                    DashStyle waveformStyle;

                    if (RenderGreyScale)
                    {
                        waveformColor = Color.Black;
                        waveformStyle = TraceColors.GetStageDashStyle(traceCounter);
                    }
                    else
                    {
                        waveformStyle = DashStyle.Solid; // default is dot for Pef Tests. Always set to Solid.
                        waveformColor = TraceColors.GetStageMainColor(traceCounter);
                    }

                    GraphControl.Waveform waveform = new GraphControl.Waveform("", 1, 1, waveformColor, 1, 50, false, waveformStyle);
                    byte[] a_data = ((SpirometryTest)test).GraphData;
                    // A value of 1 in either of the last two samples is treated as empty; setting
                    // it to zero here removes it from the segment count and makes the plotting
                    // loop skip it.
                    if (a_data[49] == 1)
                        a_data[49] = 0;

                    if (a_data[48] == 1)
                        a_data[48] = 0;

                    // Each sample is one volume segment; with both end bytes zero, 47 segments
                    // share GraphFVC, e.g. 4.7 / 47 = 0.1 per segment.
                    int num_a_data = 49;

                    if (a_data[49] == 0)
                        num_a_data -= 1;

                    if (a_data[48] == 0)
                        num_a_data -= 1;

                    var segment_volume = ((SpirometryTest)test).GraphFVC / num_a_data;

                    // Bytes give flow relative to peak, where 255 maps to GraphPEF; with GraphPEF
                    // 5.1, a byte of 100 means a flow of 2.0.
                    var factor = ((SpirometryTest)test).GraphPEF / 255f;

                    float cum_sum = 0;
                    for (int i = 0; i < 50; ++i)
                    {
                        if (a_data[i] == 0)
                            continue;
                        System.Drawing.PointF point = new System.Drawing.PointF();

                        // The time to cross a segment is volume divided by flow, 0.1 / 2.0 = 0.05,
                        // and these times add up along X; Y uses the sample index, so skipped zero
                        // samples still advance the volume.
                        cum_sum = cum_sum + segment_volume / (a_data[i] * factor);
                        point.X = cum_sum;
                        point.Y = i * segment_volume;

                        waveform.Points.Add(point);
                    }

                    IMeasurement vt;
                    test.Measurements.TryGetValue(SpirometryParameter.FET.ToString(), out vt);
                    if (vt != null && vtTimeCompensationIncPoints > 0)
                    {
                        double vt_diff = ((float)vt.Value - cum_sum);
                        var num_points = vtTimeCompensationIncPoints;
                        if (num_points > waveform.Points.Count)
                            num_points = waveform.Points.Count;
                        // Spreads the gap between FET and the summed time over the last num_points
                        // points with doubling weights; for 3 points the first two gain gap/7 and
                        // 2·gap/7, and the last is set to FET exactly.
                        var factor_sum = vt_diff / ((1L << num_points) - 1L);
                        PointF point;
                        var widx = waveform.Points.Count - num_points;
                        for (var i = 0; i < num_points - 1; ++i)
                        {
                            point = waveform.Points[widx + i];
                            point.X = (float)(point.X + ((1L << i) * factor_sum));
                            waveform.Points[widx + i] = point;
                        }
                        point = waveform.Points[waveform.Points.Count-1];
                        point.X = (float)vt.Value;
                        waveform.Points[waveform.Points.Count - 1] = point;
                    }

                    Graph.Waveforms.Add(waveform);
                }
                SetKeyLegend(exam.Tests.Count, selectedString, predictedDisplay);
            }
            // Repaints even when exam is null, so the window shows the result of the base update.
            Invalidate();
        }
    }
}
