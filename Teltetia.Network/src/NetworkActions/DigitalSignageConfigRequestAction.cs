/*
 * Downloads the digital signage config file from an MS1 over FTP and exposes its bytes as
 * RetrievedDigitalSignageConfig. The file path is the current digital signage folder joined to the
 * configured file name with "/".
 */
using Teltetia.Devices;
using Teltetia.Network.Services;
using Teltetia.Network.Config;
using System.Net;

namespace Teltetia.Network.NetworkActions
{
	public class DigitalSignageConfigRequestAction : FTPFileRequestAction
	{
		public DigitalSignageConfigRequestAction(byte world, DeviceTypeId ms1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl)
			: base(world, ms1, ipAddress, portNumber, username, password, enableSsl, MS1ConfigurationSettings.CurrentSettings.RemoteCurrentDigitalSignageFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteDigitalSignageConfigFileName)
		{
		}

		public byte[] RetrievedDigitalSignageConfig
		{
			get
			{
				return RetrievedFile;
			}
		}
	}
}
