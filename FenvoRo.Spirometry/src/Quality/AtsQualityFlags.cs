namespace FenvoRo.Spirometry.Quality
{
    /// <summary>
    /// Bit flags, so several problems can be set together in one value.
    /// </summary>
    public enum AtsQualityFlags
    {
        /// <summary>
        /// No bit defined. This indicates unknown value. Values of this type
        /// should not occur, unless hardware has no support for this feature,
        /// (Sandalwood, Pyrus, Willow). Also, this may indicate that value could
        /// not be determined, because of wrong connection or person started
        /// sucking.
        /// </summary>
        Unknown = 0x0,

        /// <summary>
        /// Good blow.
        /// </summary>
        GoodBlow = 0x01,

        /// <summary>
        /// Slow start. The FEV1 may be over-estimated because of
        /// Back-extrapolation. The blow start not very well detectable.
        /// User may be informed that the beginning of the blow is unclear.
        /// </summary>
        SlowStart = 0x02,

        /// <summary>
        /// Low volume.
        /// </summary>
        LowVoume = 0x04,

        /// <summary>
        /// Very short blow.
        /// </summary>
        ShortBlow = 0x08,

        /// <summary>
        /// Possible cough, (hard to detect at the moment.)
        /// </summary>
        PossibleCough = 0x10,

        /// <summary>
        /// Abrupt end. The quality check of the FVC may fail because of this
        /// And further, so not attach a final FVC value. (May be hard to detect.)
        /// </summary>
        AbruptEnd = 0x20,

        /// <summary>
        /// This is a combination of old EOT 0x0040, and 0x0010, which is very poor.
        /// </summary>
        PoorEffort = 0x40
    }
}
