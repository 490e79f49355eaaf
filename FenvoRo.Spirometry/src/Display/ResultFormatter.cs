using System.Text;
using FenvoRo.Common;

namespace FenvoRo.Spirometry.Display
{
    /// <summary>
    /// Builds localised stage labels for reports.
    /// </summary>
    public class ResultFormatter
    {
        IResourceProvider rp;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultFormatter"/> class.
        /// </summary>
        /// <param name="rp">The rp.</param>
        public ResultFormatter(IResourceProvider rp)
        {
            this.rp = rp;
        }

        /// <summary>
        /// Gets the test stage string.
        /// </summary>
        /// <param name="iStage">The i stage.</param>
        /// <returns></returns>
        public string GetTestStageString(int iStage)
        {
            string stageName;
            // Stage 0 is the baseline. Any other value, including a negative one, is shown as a
            // numbered post stage.
            switch (iStage)
            {
                // for base stage (0)
                case 0:
                    stageName = rp.GetString("RPT_BASE");
                    break;
                default:
                    // The resource text must hold a {0} placeholder for the stage number.
                    stageName = string.Format(rp.GetString("RPT_POST_N"), iStage);
                    break;
            }
            return stageName;
        }

        /// <summary>
        /// Gets the test stage string with suffix for highlighting best.
        /// </summary>
        /// <param name="iStage">The i stage.</param>
        /// <param name="best">The best.</param>
        /// <returns></returns>
        public string GetTestStageString(int iStage, ForcedBestTestType best)
        {
            string stageName = GetTestStageString(iStage);

            // The suffix marks how a test became best. "*" means automatic selection by a measured
            // value, "^" means manual and "+" means individual best. None adds no suffix.
            switch (best)
            {
                case ForcedBestTestType.Fev1AndFvc:
                case ForcedBestTestType.Fvc:
                case ForcedBestTestType.Fev1:
                case ForcedBestTestType.Pef:
                    stageName += "*";
                    break;
                case ForcedBestTestType.Manual:
                    stageName += "^";
                    break;
                case ForcedBestTestType.IndividualBest:
                    stageName += "+";
                    break;
            }

            return stageName;
        }
    }
}
