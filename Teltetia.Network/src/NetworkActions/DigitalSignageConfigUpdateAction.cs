/*
 * Uploads digital signage config bytes to an MS1 over FTP. The target path joins the download
 * digital signage folder, not the current folder used by the request action, to the configured
 * file name.
 */
using Teltetia.Devices;
using Teltetia.Network.FTP;
using System.Net;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
	public class DigitalSignageConfigUpdateAction : FTPFileUpdateAction
	{
		public DigitalSignageConfigUpdateAction(byte world, DeviceTypeId ms1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl, byte[] digitalSignageConfigFileData)
			: base(world, ms1, ipAddress, portNumber, username, password, enableSsl, digitalSignageConfigFileData, MS1ConfigurationSettings.CurrentSettings.RemoteDownloadDigitalSignageFolder  + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteDigitalSignageConfigFileName)
		{
		}
	}
}
