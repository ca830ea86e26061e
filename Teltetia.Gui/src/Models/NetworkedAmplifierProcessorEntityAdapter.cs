/*
 * Presents a networked amplifier or processor in the GUI, deriving its icon, right-click commands,
 * type text, name and description from the wrapped device. When the manager reports the device as
 * the secondary unit of a chassis failover pair, it shows the failover icon and the primary's name
 * and description passed through the failover name format. Otherwise the device's own values are
 * used. Several getters cast UniverseEntity to a narrower device class picked by DeviceType, so
 * they rely on the object really being of that class.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Models
{
    /// <summary>
    /// An adapter for a networked amplifier or processor
    /// </summary>
    public class NetworkedAmplifierProcessorEntityAdapter: OutputEntityAdapter
    {
        /// <summary>
        /// Gets the image index based on device type
        /// </summary>
        public override int ImageIndex
        {
            get
            {
                // The failover check comes before the per-type icon, so a secondary unit never
                // shows its own model icon.
                if (NetworkedAmplifierProcessorManager.IsSecondaryDeviceInChassisFailover(UniverseEntity as NetworkedAmplifierProcessor))
                {
                    return ImageService.GetAmpliferFailoverImageIndex();
                }
                return ImageService.GetImageIndex(((HardwareDevice)UniverseEntity).DeviceType);
            }
        }

        /// <summary>
        /// Gets the command list for right clicking
        /// </summary>
        public override EntityCommandList CommandList
        {
            get
            {
                // Device types with no case below leave this null, and callers then receive null.
                EntityCommandList commandList = null;
                var processor = (UniverseEntity as NetworkedAmplifierProcessor);

                // Requires the wrapped entity to be a NetworkedAmplifierProcessor, because the
                // as-cast yields null for any other type.
                switch (processor.DeviceType)
                {
                    case DeviceType.VA2060:
                        // The E-variant flag picks between two shared command lists for the same
                        // model.
                        if (((UniverseEntity as VA2060)).IsAnEVariant)
                        {
                            commandList = CommandLists.va2060ecommandList;
                        }
                        else
                        {
                            commandList = CommandLists.va2060commandList;
                        }
                        break;
                    case DeviceType.VA4030:
                        if (((UniverseEntity as VA4030)).IsAnEVariant)
                        {
                            commandList = CommandLists.va4030ecommandList;
                        }
                        else
                        {
                            commandList = CommandLists.va4030commandList;
                        }
                        break;
                    case DeviceType.VA8600:
                        commandList = CommandLists.va8600commandList;
                        break;
                    case DeviceType.VA8150CV:
                        commandList = CommandLists.va8150cvcommandList;
                        // Only the two CV models pass their list through
                        // UpdateResetInitializeMenuItem before returning it.
                        UpdateResetInitializeMenuItem(commandList);
                        break;
                    case DeviceType.VA4300CV:
                        commandList = CommandLists.va4300cvcommandList;
                        UpdateResetInitializeMenuItem(commandList);
                        break;
                    case DeviceType.VO4e:
                        commandList = CommandLists.vo4ecommandList;
                        break;
                }
                return commandList;
            }
        }

        /// <summary>
        /// Gets the device type
        /// </summary>
        public override string Type
        {
            get
            {
                string result = base.Type;
                DeviceType productID = ((UniverseEntity as HardwareDevice)).DeviceType;
                // Only these two models can get the suffix. For example, an E variant whose base
                // type text is "VA4030" would read "VA4030e".
                if (productID == DeviceType.VA4030 || productID == DeviceType.VA2060)
                {
                    // Casts to SmallAmplifier, while CommandList casts to VA2060 or VA4030. Both
                    // rely on the device object being of those classes.
                    if (((UniverseEntity as SmallAmplifier)).IsAnEVariant)
                    {
                        result += "e";
                    }
                }
                return result;
            }
        }

        public bool IsConfiguredForChassisFailover
        {
            get { return NetworkedAmplifierProcessorManager.IsConfiguredForChassisFailover(UniverseEntity as NetworkedAmplifierProcessor); }
        }

        /// <summary>
        /// Gets the item of the amplifier (or failover amplifier).
        /// </summary>
        public override string Item
        {
            get
            {
                if (UniverseEntity != null)
                {
                    var processor = UniverseEntity as NetworkedAmplifierProcessor;

                    if (NetworkedAmplifierProcessorManager.IsSecondaryDeviceInChassisFailover(processor))
                    {
                        // Uses the primary unit's name, so renaming the primary also changes how
                        // its failover partner is shown.
                        return ResourceService.FormatFailoverAmplifierName(processor.Primary.Name);
                    }
                    return UniverseEntity.Name;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the description of the amplifier (or failover amplifier).
        /// </summary>
        public override string Description
        {
            get
            {
                if (UniverseEntity != null)
                {
                    var processor = UniverseEntity as NetworkedAmplifierProcessor;

                    if (NetworkedAmplifierProcessorManager.IsSecondaryDeviceInChassisFailover(processor))
                    {
                        return ResourceService.FormatFailoverAmplifierName(processor.Primary.Description);
                    }
                    // The cast selects the Description member as IdEntity declares it.
                    return ((IdEntity)processor).Description;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Constructs a NetworkedAmplifierProcessorEntityAdapter
        /// </summary>
        /// <param name="failoverDevice"></param>
        public NetworkedAmplifierProcessorEntityAdapter(NetworkedAmplifierProcessor failoverDevice)
            : base(failoverDevice)
        {
        }
    }
}
