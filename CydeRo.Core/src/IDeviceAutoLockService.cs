/*
 * Switches the device's automatic screen lock on and off through two separate calls with no return
 * value.
 */
namespace CydeRo.Core
{
    public interface IDeviceAutoLockService
    {
        void EnableAutoLock();
        void DisableAutoLock();
    }
}
