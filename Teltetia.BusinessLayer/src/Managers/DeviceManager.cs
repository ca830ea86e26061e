/*
 * Base for hardware device managers. Add creates a device with an assigned id and passes it to
 * AddExistingDeviceToWorld, which checks the subclass's CanAdd limit, sets the device's World and
 * then calls AddDeviceToWorld.
 */
using Teltetia.Core;
using Teltetia.Resource;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Managers
{
	public abstract class DeviceManager<T>: BaseManager, IDeviceManager<T>
		where T: HardwareDevice
	{
		protected abstract int SystemLimit { get; }

		#region IDeviceManager<T> Members

		public abstract bool CanAdd(World world);
		protected abstract void AddDeviceToWorld(World world, T device);
		public abstract T Create();
		public abstract T CreateAndAssignId(World world);
		public abstract bool Delete(T device);

		public virtual T Add(World world)
		{
			T device = CreateAndAssignId(world);
			AddExistingDeviceToWorld(world, device);
			return device;
		}

		public void AddExistingDeviceToWorld(World world, T device)
		{
			if (!CanAdd(world))
			{
				// When the limit is reached while exactly five LSIs exist, a dedicated message is
				// thrown; any other refusal reports the device name and SystemLimit.
				if (device.DeviceType == DeviceType.LSI && world.LSIs.Count == 5)
				{
					throw new SystemLimitsExceededException(Resources.IdSupportForLargeEmergencySystemsMustBeExplicitlyEnabled);
				}
				else
				{
					throw new SystemLimitsExceededException(string.Format(Resources.IdSystemLimitExceeded, Teltetia.Devices.Devices.GetDeviceString(device.DeviceType), SystemLimit));
				}
			}

			// World is assigned before AddDeviceToWorld runs.
			device.World = world;
			AddDeviceToWorld(world, device);
		}

		/// <summary>
		/// Builds an unregistered device with the given id; no limit check or world assignment
		/// happens here.
		/// </summary>
		public virtual T CreateWithId(byte id)
		{
			T device = Create();
			device.Id = id;
			return device;
		}

		#endregion
	}
}
