using System;

namespace MicroSpirometer.Region
{
    /// <summary>
    /// Enum of all possible regions
    /// </summary>
    public enum RegionType
    {
        /// <summary>
        /// Values follow declaration order, so new regions belong at the end to keep existing
        /// numbers.
        /// </summary>
        Uk,
        Usa,
        UsaNlhep,
        France,
        Germany,
        Spain,
        Portugal,
        Netherlands,
        Poland,
        Italy,
        China,
        Russia
    }
}
