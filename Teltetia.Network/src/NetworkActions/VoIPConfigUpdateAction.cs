/*
 * Uploads four VoIP files to an MS1 device. It hands FTPFileUpdateAction a list of file contents
 * and a matching list of remote paths, all under RemoteDownloadVoIPFolder.
 */
using System.Collections.Generic;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
    public class VoIPConfigUpdateAction : FTPFileUpdateAction
    {
        /// <summary>
        /// The lists are built in static helpers because an argument to a base constructor cannot
        /// use instance members. Both lists follow the same order (config XML, SIP, extensions,
        /// route), so index i of the data lines up with index i of the paths.
        /// </summary>
        public VoIPConfigUpdateAction(byte world, DeviceTypeId ms1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl, byte[] voipConfigFileXML, byte[] sipFileData,byte[] extensionFileData, byte[] voipRouteFileData) : base(world, ms1, ipAddress, portNumber, username, password, enableSsl, CreateListOfFilesToSend(voipConfigFileXML, sipFileData, extensionFileData, voipRouteFileData), CreateListOfRemotePaths(MS1ConfigurationSettings.CurrentSettings.RemoteDownloadVoIPFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteVoIPConfigFileName, MS1ConfigurationSettings.CurrentSettings.RemoteDownloadVoIPFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteVoIPSIPFileName, MS1ConfigurationSettings.CurrentSettings.RemoteDownloadVoIPFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteVoIPExtensionsFileName, MS1ConfigurationSettings.CurrentSettings.RemoteDownloadVoIPFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteVoIPRouteFileName))
        {

        }

        private static  List<string> CreateListOfRemotePaths(string voipConfigFilenameAndRelativePath, string sipConfFilenameAndRelativePath, string extensionsConfFileAndRelativePath, string voipRouteFileAndRelativePath)
        {
            // The paths are used as given; this method adds no folder or separator.
            return new List<string>() { voipConfigFilenameAndRelativePath, sipConfFilenameAndRelativePath, extensionsConfFileAndRelativePath, voipRouteFileAndRelativePath };
        }

        private static List<byte[]> CreateListOfFilesToSend(byte[] voipConfigFileXML, byte[] sipFileData, byte[] extensionsFileData, byte[] voipRouteFileData)
        {
            // The arrays are placed exactly as passed, including any null.
            return new List<byte[]>() { voipConfigFileXML, sipFileData, extensionsFileData, voipRouteFileData };
        }
    }
}
