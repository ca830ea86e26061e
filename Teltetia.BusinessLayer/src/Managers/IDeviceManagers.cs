/*
 * Two device-manager contracts. IDeviceManager creates devices, adds them to a World and tests
 * whether adding is allowed. IEVariantDeviceManager creates and adds devices with an isEVariant
 * flag, and can also create a device with an id assigned in a World.
 */
using Teltetia.Core;
using Teltetia.Framework;
using Teltetia.Network;
using Teltetia.BusinessLayer.Clipboard;

namespace Teltetia.BusinessLayer.Managers
{
    public interface IDeviceManager<T> where T : HardwareDevice
    {
        T Create();

        T Add(World world);

        bool CanAdd(World world);

        void AddExistingDeviceToWorld(World world, T device);
    }

    public interface IEVariantDeviceManager<T> where T : HardwareDevice
    {
        T Add(World world, bool isEVariant);

        T Create(bool isEVariant);

        T CreateAndAssignId(World world, bool isEVariant);
    }
}
