/*
 * Uploads three email notification files to a device over FTP by handing the base class a list of
 * file contents and a matching list of remote paths. All three paths sit under
 * RemoteDownloadEmailNotificationFolder, whereas the request action reads from the current folder.
 */
using System.Collections.Generic;
using System.Net;

using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
    public class EmailNotificationConfigUpdateAction : FTPFileUpdateAction
    {
        public EmailNotificationConfigUpdateAction(byte world, DeviceTypeId ms1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl, byte[] emailNotificationConfigFileXML, byte[] maincfFileData, byte[] saslPasswordFileData)
            : base(world, ms1, ipAddress, portNumber, username, password, enableSsl,
            CreateListOfFilesToSend(emailNotificationConfigFileXML, maincfFileData, saslPasswordFileData),
            CreateListOfRemotePaths(MS1ConfigurationSettings.CurrentSettings.RemoteDownloadEmailNotificationFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteEmailNotificationConfigFileName,
            MS1ConfigurationSettings.CurrentSettings.RemoteDownloadEmailNotificationFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteEmailNotificationMaincfFileName,
            MS1ConfigurationSettings.CurrentSettings.RemoteDownloadEmailNotificationFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteEmailNotificationSASLPasswdFileName))
        {
        }

        /// <summary>
        /// Static because it is called in the base constructor initializer, where no instance
        /// exists yet. Its order must match CreateListOfFilesToSend. Index 0 is the XML config, 1
        /// the maincf data and 2 the SASL password data, so each byte array goes to the path at the
        /// same index.
        /// </summary>
        private static List<string> CreateListOfRemotePaths(string emailNotificationConfigXMLFilenameAndRelativePath, string maincfFilenameAndRelativePath, string sasl_passwdFileAndRelativePath)
        {
            return new List<string>() { emailNotificationConfigXMLFilenameAndRelativePath, maincfFilenameAndRelativePath, sasl_passwdFileAndRelativePath };
        }

        private static List<byte[]> CreateListOfFilesToSend(byte[] emailNotificationConfigFileXML, byte[] maincfFileData, byte[] saslPasswordFileData)
        {
            return new List<byte[]>() { emailNotificationConfigFileXML, maincfFileData, saslPasswordFileData };
        }

    }
}
