using System.Collections.Generic;

namespace Teltetia.Network.Config
    {
    /// <summary>
    /// This is an interface to allow us to deserialize blocks
    /// without casting them to the concrete class
    /// </summary>
    public interface IConfigBlockContainingADeviceList
        {
        /// <summary>
        /// Everything that contains a device list must have a list of device to return
        /// </summary>
        System.Collections.Generic.List<ConfigStructureDevice> Devices { get; }
        }    
    }
