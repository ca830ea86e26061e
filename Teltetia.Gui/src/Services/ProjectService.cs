/*
 * Ties project lifetime to the GUI services. InitialiseService subscribes to Project's opened and
 * closed events, and each handler runs the network bridge first, then device logging. On open it
 * also reloads the audio file states and shows a modal dialog to resolve any missing audio files.
 * It then asks the user to choose a network card when the project has no stored MAC address or
 * that adapter is not present.
 */
using System;
using Teltetia.BusinessLayer;
using Teltetia.Gui.AudioFiles;

namespace Teltetia.Gui.Services
{
    static public class ProjectService
    {
        public static void InitialiseService()
        {
            // Add Handlers for the Project Open
            Project.ProjectOpened += new EventHandler(OnProjectOpened);
            Project.ProjectClosed += new EventHandler(OnProjectClosed);
        }

        public static void FinaliseService()
        {
            // Remove Handlers for the Project Open
            Project.ProjectOpened -= new EventHandler(OnProjectOpened);
            Project.ProjectClosed -= new EventHandler(OnProjectClosed);
        }

        private static void OnProjectClosed(object sender, EventArgs e)
        {
            GUINetworkBridgeService.OnProjectClosed();

            DeviceLoggingService.FinaliseService();
        }

        private static void OnProjectOpened(object sender, EventArgs e)
        {
            GUINetworkBridgeService.OnProjectOpened();

            DeviceLoggingService.Restart();

            // Load the AudioFileService
            AudioFileService.ResetAudioFileStatesAndLoadAudioFileInformationFromDB();

            // Resolve any missing audio files
            if (AudioFileService.ContainsMissingAudioFiles)
            {
                AudioFileResolverDialog dlg = new AudioFileResolverDialog();
                dlg.ShowDialog();
            }

            // Because of short-circuit evaluation, NetwordCardExists is only called for a
            // non-empty address.
            if (string.IsNullOrEmpty(BusinessLayer.Project.Universe.ProjectInfo.NicMacAddress) ||
                !NetworkCardService.NetwordCardExists(BusinessLayer.Project.Universe.ProjectInfo.NicMacAddress))
            {
                Commands.SelectProjectNetworkCardCommand prjNicCmd = new Commands.SelectProjectNetworkCardCommand();
                prjNicCmd.Execute();
            }
        }
    }
}
