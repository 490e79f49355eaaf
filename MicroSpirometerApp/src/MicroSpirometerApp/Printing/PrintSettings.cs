/*
 * Declares the PDF quality levels and the ways predicted values are drawn: none, line or area.
 */
namespace MicroSpirometerApp.Printing
{
    public enum PdfQuality
    {
        Low,
        Medium,
        High
    }
    public enum PredictedDisplayEnum
    {
        None,
        Line,
        Area
    }
}
