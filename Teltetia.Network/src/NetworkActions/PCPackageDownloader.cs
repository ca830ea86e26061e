/*
 * Uploads one package file's bytes to a given remote path through FTPFileUpdateAction, adding no
 * behaviour of its own. PCFirmwareAndPackageDownloader creates one per package it sends.
 */
using System.Net;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Firmware;
using Teltetia.Devices;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public class PCPackageDownloader : FTPFileUpdateAction
    {
        public PCPackageDownloader(byte world, DeviceTypeId device, IPAddress ipAddress, int portNumber,
                                   string username, string password, bool enableSsl,
                                   byte[] bytesToSend, string remotePackagePath)
            : base(world, device, ipAddress, portNumber, username, password, enableSsl, bytesToSend, remotePackagePath)
        {
        }
    }
}
