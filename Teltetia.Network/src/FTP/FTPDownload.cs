using System.IO;

namespace Teltetia.Network.FTP
    {
    /// <summary>
    /// For notifying listening classes when the File Transfer has progressed
    /// </summary>
    /// <param name="sender>The file mover</param>
    /// <param name="progress>The amount of the file transferred</param>
    public delegate void FTPProgressChangedHandler(object sender, int progress);

    }
