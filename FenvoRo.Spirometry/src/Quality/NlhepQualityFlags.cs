namespace FenvoRo.Spirometry.Quality
{
    /// <summary>
    /// Bit flags, so several problems can be set together in one value.
    /// </summary>
    public enum NlhepQualityFlags
    {
        /// <summary>
        /// No bit defined. Unknown value.
        /// </summary>
        Unknown = 0x0,

        /// <summary>
        /// Good blow.
        /// </summary>
        GoodBlow = 0x01,

        /// <summary>
        /// Slow poor start.
        /// </summary>
        Hesitate = 0x02,

        /// <summary>
        /// The blow lasts too long
        /// </summary>
        Longer = 0x04,

        /// <summary>
        /// The blow is not hard enough.
        /// </summary>
        Harder = 0x08,

        /// <summary>
        /// The blow is not deep enough.
        /// </summary>
        Deeper = 0x10,

        /// <summary>
        /// The blow is too slow.
        /// </summary>
        Faster = 0x20

  }
}
