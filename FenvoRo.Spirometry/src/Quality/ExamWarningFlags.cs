/*
 * Bit flags stored per stage in SpirometryExam and tested by HasWarning.
 */
namespace FenvoRo.Spirometry.Quality
{
    public enum ExamWarningFlags
    {
        None = 0x0,
        BestTestFromAllBadBlows = 0x01,
    }
}
