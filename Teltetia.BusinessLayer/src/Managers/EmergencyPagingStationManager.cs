using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Managers {
   public abstract class EmergencyPagingStationManager<T> : PagingStationManager<T>, IEVariantDeviceManager<T> where T : PagingStation {
      public abstract T Create(bool isEVariant);
      public abstract T CreateAndAssignId(World world, bool isEVariant);

      /// <summary>
      /// The new station is an emergency variant only if the clipboard holds a PagingStation that
      /// is one. Anything else on the clipboard, or nothing, gives a standard station.
      /// </summary>
      public override T Add(World world) {
         bool isEVariant = false;
         if (ClipboardManager.Copy != null) {
            PagingStation copy = ClipboardManager.Copy as PagingStation;
            if (copy != null) {
               isEVariant = copy.IsEmergencyPagingStation;
            }
         }
         return Add(world, isEVariant);
      }

      public override T Create() {
         return Create(false);
      }

      public T CreateWithId(bool isEmergencyPagingStation, byte id) {
         T device = Create(isEmergencyPagingStation);
         device.Id = id;
         return device;
      }

      public override T CreateAndAssignId(World world) {
         return CreateAndAssignId(world, false);
      }

      /// <summary>
      /// Clears every LSI link to this station in the device's world and sends an update for each
      /// LSI changed. This method does not remove the station itself.
      /// </summary>
      public override bool Delete(T device) {
         foreach (LSI lsi in device.World.LSIs) {
            if (lsi.AdjacentEmergencyPagingStation == device) {
               lsi.AdjacentEmergencyPagingStation = null;
               BaseManager.OnEntityUpdated(this, lsi);
            }
         }
         return true;
      }

      /// <summary>
      /// Creates a new device, assigns the Id property the next available value,
      /// and adds it to the universe and world.
      /// </summary>
      /// <param name="world">The World to which the device will be assigned.</param>
      /// <param name="isEVariant">True if the device is an emergency variant.</param>
      /// <returns>The new device instance.</returns>
      public virtual T Add(World world, bool isEVariant) {
         T device = CreateAndAssignId(world, isEVariant);
         AddExistingDeviceToWorld(world, device);
         return device;
      }
   }
}
