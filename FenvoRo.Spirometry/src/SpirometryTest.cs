/*
 * Holds one test's results on top of Test: how it was chosen as best, and its ATS and NLHEP
 * quality bitmasks as separate properties. Public fields hold a 50-byte graph buffer, allocated
 * for each instance, with FVC and PEF values stored beside it.
 */
using FenvoRo.Common.Examinations;
using FenvoRo.Spirometry.Quality;

namespace FenvoRo.Spirometry
{
    public class SpirometryTest: Test
    {
        AtsQualityFlags atsQuality;
        NlhepQualityFlags nlhepQuality;
        ForcedBestTestType bestTest;

        public ForcedBestTestType BestTest
        {
            get { return bestTest; }
            set { bestTest = value; }
        }

        public AtsQualityFlags AtsQuality
        {
            get { return atsQuality; }
            set { atsQuality = value; }
        }
        public NlhepQualityFlags NlhepQuality
        {
            get { return nlhepQuality; }
            set { nlhepQuality = value; }
        }

        public byte[] GraphData = new byte[50];
        public float GraphFVC;
        public float GraphPEF;
    }
}
