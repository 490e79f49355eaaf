using System;

namespace MicroSpirometerApp.DateSettings
{
    /// <summary>
    /// Enum of available date formats
    /// </summary>
    public enum DateDisplayFormat
    {
        /// <summary>
        /// Field order of the displayed date; the separator is chosen separately.
        /// </summary>
        dd_mm_yyyy,
        mm_dd_yyyy,
        yyyy_mm_dd
    };
    /// <summary>
    /// Enum of each seperator used in the display
    /// </summary>
    public enum DateDisplaySeperator
    {
        /// <summary>
        /// Character placed between the date fields.
        /// </summary>
        Slash,
        Dash,
        Dot
    };
}
