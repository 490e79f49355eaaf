/*
 * Declares a single parameterless Localize method that implementing types must provide.
 */
namespace MicroSpirometerApp.Controls
{
    public interface ILocalizable
    {
        void Localize();
    }
}
