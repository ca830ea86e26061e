/*
 * Holds a world number, a config id string and a list of config block GUID strings for one project
 * configuration. The two-argument constructor builds the id from a ConfigId by joining its machine
 * id and two converted times as hex. The other constructors leave the id null until it is set
 * through the property.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Teltetia.Network.Time;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Maintains configID read from a project
    /// </summary>
    public class MS1ConfigVersionInfo
    {
        private List<string> _configBlockGUIDs;
        private byte _world;
        private string _configId;


        public MS1ConfigVersionInfo()
        {
        }

        public MS1ConfigVersionInfo(byte world)
        {
            World = world;
        }

        public MS1ConfigVersionInfo(byte world, ConfigId configId)
        {
            World = world;

            uint projectCreationTimeT = KermitTime.ConvertToTimeTFromDateTime(configId.ProjectCreationTime);
            uint projectCompilationTimeT = KermitTime.ConvertToTimeTFromDateTime(configId.ProjectCompilationTime);
            // Both times go through X8, so a uint time of 1 formats as 00000001 and the two times
            // always add 16 hex characters after the machine id part.
            ConfigId = configId.SourceMachineId.ToString("X8") + projectCreationTimeT.ToString("X8") + projectCompilationTimeT.ToString("X8");
        }

        public List<string> ConfigBlockGUIDs
        {
            get
            {
                // The getter never returns null: a null list, including one assigned through the
                // setter, is replaced by a new empty list on the next read.
                if (_configBlockGUIDs == null)
                {
                    _configBlockGUIDs = new List<string>();
                }
                return _configBlockGUIDs;
            }
            set { _configBlockGUIDs = value; }
        }

        public byte World
        {
            get { return _world; }
            set { _world = value; }
        }

        public string ConfigId
        {
            get { return _configId; }
            set { _configId = value; }
        }
    }
}
