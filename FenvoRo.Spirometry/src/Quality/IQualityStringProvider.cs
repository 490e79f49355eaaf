/*
 * Turns a raw quality word into one display string.
 */
using FenvoRo.Common;

namespace FenvoRo.Spirometry.Quality
{
    public interface IQualityStringProvider
    {
        string GetString(short qualityFlags);
    }
}
