/*
 * Uploads a set of nurse call config files to a device through the FTP update base, building
 * remote paths under the configured download folder and adding the nurse call file list path at
 * the end.
 */
using System.Collections.Generic;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{

  public class NurseCallConfigUpdateAction : FTPFileUpdateAction
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="world"></param>
    /// <param name="ms1"></param>
    /// <param name="ipAddress"></param>
		public NurseCallConfigUpdateAction(byte world, DeviceTypeId ms1, IPAddress ipAddress, int portNumber, string username, string password, bool enableSsl, List<byte[]> nurseCallConfigfiles, List<string> filenames)
      : base(world, ms1, ipAddress, portNumber, username, password, enableSsl, nurseCallConfigfiles, ProcessNurseCallFileNames(filenames))
		{ }

    /// <summary>
    /// Static because it runs inside the base constructor call. Each name gets the folder and a
    /// slash in front, in input order, and one more path for the list file is appended last. Two
    /// names a and b therefore give three paths. A null list throws when Count is read.
    /// </summary>
    private static List<string> ProcessNurseCallFileNames(List<string> filenames)
    {
      List<string> remoteNurseCallFileNames = new List<string>();

      for (int i = 0; i < filenames.Count; i++)
      {
        // Add path from settings to the filenames.
        remoteNurseCallFileNames.Add(MS1ConfigurationSettings.CurrentSettings.RemoteDownloadNurseCallFolder + "/" + filenames[i]);
      }

      // Add the nurse call list filenames.
      remoteNurseCallFileNames.Add(MS1ConfigurationSettings.CurrentSettings.RemoteDownloadNurseCallFolder + "/" + MS1ConfigurationSettings.CurrentSettings.RemoteNurseCallFileListName);

      return remoteNurseCallFileNames;
    }

  }
}
