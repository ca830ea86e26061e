/*
 * Manages small amplifiers that may be E variants. Each inherited Add, Create and
 * CreateAndAssignId without a variant flag calls the variant-aware overload with isEVariant false.
 * Chassis pairing also needs both devices to have the same variant.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Managers
{
	public abstract class SmallAmplifierManager<T> : BaseNetworkedAmplifierProcessorManager<T>, IEVariantDeviceManager<T> where T : SmallAmplifier
	{
		public abstract T Create(bool isEVariant);

		public abstract T CreateAndAssignId(World world, bool isEVariant);

		public override T Add(World world)
		{
			return Add(world, false);
		}

		public override T Create()
		{
			return Create(false);
		}

		public override T CreateAndAssignId(World world)
		{
			return CreateAndAssignId(world, false);
		}

		/// <summary>
		/// Works like DeviceManager.Add but passes the variant on to creation; the limit check
		/// still happens in AddExistingDeviceToWorld.
		/// </summary>
		public virtual T Add(World world, bool isEVariant)
		{
			T device = CreateAndAssignId(world, isEVariant);
			AddExistingDeviceToWorld(world, device);
			return device;
		}
		
		public virtual T CreateWithId(bool isEVariant, byte id)
		{
			T device = Create(isEVariant);
			device.Id = id;
			return device;
		}

		public override bool AreDevicesAbleToBeLinkedForChassisFailover(T primary, T secondary)
		{
			// For example, an E variant and a non-E variant are refused even when neither is in
			// chassis mode.
			return base.AreDevicesAbleToBeLinkedForChassisFailover(primary, secondary) && primary.IsAnEVariant == secondary.IsAnEVariant;
		}
	}
}
