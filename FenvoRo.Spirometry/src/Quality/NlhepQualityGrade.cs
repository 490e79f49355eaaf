namespace FenvoRo.Spirometry.Quality
{
    /// <summary>
    /// The graded NLHEP quality control
    /// </summary>
    public enum NlhepQualityGrade
    {
        /// <summary>
        /// Unknown is the default for stages that were never graded.
        /// </summary>
        Unknown,
        GradeA,
        GradeB,
        GradeC,
        GradeD,
        GradeF
    }
}
