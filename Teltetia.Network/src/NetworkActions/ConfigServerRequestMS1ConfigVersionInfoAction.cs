/*
 * Points the base FTP file request at the config version info file under the remote current config
 * blocks folder, and turns the retrieved file into an MS1ConfigVersionInfo on its first read.
 */
using System.Net;
using Teltetia.Devices;
using Teltetia.Framework.Xml;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
    public class ConfigServerRequestMS1ConfigVersionInfoAction : FTPFileRequestAction
    {
        private MS1ConfigVersionInfo _mb1ConfigVersionInfo;

        public ConfigServerRequestMS1ConfigVersionInfoAction(byte world, DeviceTypeId mb1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl)
            : base(world, mb1, ipAddress, portNumber, username, password, enableSsl, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentConfigBlocksFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteConfigVersionInfoFileName)
        {
        }

        public MS1ConfigVersionInfo MS1ConfigVersionInfo
        {
            get
            {
                // Deserializes only once a file has been retrieved and while nothing is cached,
                // and a null result is not kept.
                if ((_mb1ConfigVersionInfo == null) && (RetrievedFile != null))
                {
                    _mb1ConfigVersionInfo = GenericXmlStreamer.RunDeSerialization<MS1ConfigVersionInfo>(RetrievedFile);
                }
                return _mb1ConfigVersionInfo;
            }
            // The public setter replaces the cached value, so later reads return it without
            // deserializing.
            set { _mb1ConfigVersionInfo = value; }
        }
    }
}
