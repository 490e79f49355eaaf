using FenvoRo.Spirometry.Quality;
using FenvoRo.Spirometry.Interpretations;
using FenvoRo.Common.Examinations;

namespace FenvoRo.Spirometry
{
    /// <summary>
    /// A spirometry exam with one NLHEP grade and one warning set per stage. Stage 0 is the
    /// baseline and later stages are post stages.
    /// </summary>
    public class SpirometryExam : Exam
    {
        /// <summary>
        /// Two stages by default, a baseline and one post stage.
        /// </summary>
        private const int defaultStages = 2;

        private Interpretation interpretation;
        NlhepQualityGrade[] nlhepQualitygrades;
        ExamWarningFlags[] warnings;

        public SpirometryExam(ushort stages)
        {
            // Arrays are fixed at construction. Any stage index at or above the stage count throws
            // IndexOutOfRangeException in every accessor.
            this.nlhepQualitygrades = new NlhepQualityGrade[stages];
            this.warnings = new ExamWarningFlags[stages];
        }

        public SpirometryExam()
        {
            this.nlhepQualitygrades = new NlhepQualityGrade[defaultStages];
            this.warnings = new ExamWarningFlags[defaultStages];
        }

        /// <summary>
        /// Gets or sets the exam interpretation.
        /// </summary>
        /// <value>The exam interpretation.</value>
        public Interpretation Interpretation
        {
            get { return interpretation; }
            set { interpretation = value; }
        }

        /// <summary>
        /// Sets the NLHEP quality grade at the specified stage.
        /// </summary>
        /// <param name="stage">The stage.</param>
        /// <param name="grade">The quality grade.</param>
        public void SetNlhepQualityGrade(ushort stage, NlhepQualityGrade grade)
        {
            // Overwrites any earlier grade for this stage.
            this.nlhepQualitygrades[stage] = grade;
        }

        /// <summary>
        /// Gets the NLHEP quality grade for the specified stage.
        /// </summary>
        /// <param name="stage">The stage.</param>
        public NlhepQualityGrade GetNlhepQualityGrade(ushort stage)
        {
            return this.nlhepQualitygrades[stage];
        }

        /// <summary>
        /// Replaces the whole flag set for the stage. To add one flag, OR it with GetWarnings
        /// first.
        /// </summary>
        public void SetWarnings(ushort stage, ExamWarningFlags warning)
        {
            this.warnings[stage] = warning;
        }

        public ExamWarningFlags GetWarnings(ushort stage)
        {
            return this.warnings[stage];
        }

        public bool HasWarning(ushort stage, ExamWarningFlags warning)
        {
            // True if any bit of the given warning is set for the stage. Passing None always gives
            // false.
            return (this.warnings[stage] & warning) > 0;
        }
    }
}
