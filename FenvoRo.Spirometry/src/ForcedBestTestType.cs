namespace FenvoRo.Spirometry
{
    /// <summary>
    /// Explains why a forced test is best. Values of 100 and above mean automatic selection by a
    /// measured value, and ResultFormatter marks all of them "*".
    /// </summary>
    public enum ForcedBestTestType
    {
        /// <summary>
        /// A defacto state where no initialization has been given. 
        /// You should use this value in your MIS.
        /// </summary>
        None = 0,

        /// <summary>
        /// A forced test is selected as be best test manually.
        /// </summary>
        Manual = 1,

        /// <summary>
        /// A forced test is selected as the best test individually.
        /// </summary>
        IndividualBest = 2,

        /// <summary>
        /// A forced test is selected as the best test by best sum of FVC and FEV1.
        /// </summary>
        Fev1AndFvc = 100,

        /// <summary>
        /// A forced test is selected as the best test by best FVC.
        /// </summary>
        Fvc = 101,

        /// <summary>
        /// A forced test is selected as the best test by best FEV1.
        /// </summary>
        Fev1 = 102,

        /// <summary>
        /// A forced test is selected as the best test by best PEF.
        /// </summary>
        Pef = 103,
        /// <summary>
        /// The best test the device builds for a stage from its blows.
        /// </summary>
        BestExcellent = 104,
    }
}
