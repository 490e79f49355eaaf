/*
 * Names the states a device connection can be in, from connected to communication error.
 */
namespace MicroSpirometerApp.Controls
{
    public enum DeviceStatus
    {
        Connected,
        Checking,
        NotConnected,
        UnknownDevice,
        CommsError
    }
}
