using System;
using System.Collections.Generic;
using System.Linq;

using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Framework.Xml;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Managers
{
    /// <summary>
    /// The VTPAudioFileListManager deals with management of the VTP audio file list.
    /// </summary>
    public static class VTPAudioFileListManager
    {
        #region Public Methods...

        #region UpdateWorldFromImportedXML...

        /// <summary>
        /// Updates a world using an imported VTPAudioFileList xml proxy file.
        /// </summary>
        /// <param name="world">The world to update.</param>
        /// <param name="importedXML">The imported xml proxy file.</param>
        public static void UpdateWorldFromImportedXML(World world, VTPAudioFileListXmlProxy importedXML)
        {
            // Clear the current configuration.
            world.VTPAudioFiles.Clear();

            // A file reference that cannot be found leaves AudioFile null, and a later compile
            // skips it.
            foreach (VTPAudioFileXmlProxy proxy in importedXML.VTPAudioFiles)
            {
                VTPAudioFile file = new VTPAudioFile();
                // Each entry is tied back to its world before it is added.
                file.World = world;


                file.AudioFile = AudioFileManager.FindAudioFileByFilenameAndRelativePath(proxy.AudioFilenameAndRelativePath);
                file.Order = proxy.Order;

                world.VTPAudioFiles.Add(file);
            }

            //Update the XML byte association
            world.VTPAudioFileList.VTPAudioFileListXmlInBytes = GenericXmlStreamer.RunSerializationToBytes<VTPAudioFileListXmlProxy>(importedXML);
        }
        #endregion

        #region CompileVTPAudioFileListXML...

        /// <summary>
        /// Compiles the VTPAudioFileList of a world into XML.
        /// </summary>
        /// <param name="world">The world to compile.</param>
        /// <param name="guiBuildNumber">The GUI build version.</param>
        /// <param name="generationTime">The date and time of compilation.</param>
        public static void CompileVTPAudioFileListXML(World world, uint guiBuildNumber, DateTime generationTime)
        {
            // Setup the intitial instance - all our variables go into one instance of the VTPAudioFileListXMLProxy
            // so this might seem unnecessary where we later reinstantiate those we do need.
            world.VTPAudioFileList = new VTPAudioFileList(world);
            // A new list object is built on every compile, which replaces any earlier list or
            // imported list.
            world.VTPAudioFileList.VTPAudioFileListXml = new VTPAudioFileListXmlProxy();

            //Store some basic properties of the data we have here first...
            world.VTPAudioFileList.VTPAudioFileListXml.WorldId = world.Id;
            world.VTPAudioFileList.VTPAudioFileListXml.GUIVersionNumber = guiBuildNumber;
            world.VTPAudioFileList.VTPAudioFileListXml.ConfigVersionNumber = Project.Universe.LastConfig.ConfigVersion.Version;


            world.VTPAudioFileList.VTPAudioFileListXml.ProjectCreationTime = Project.Universe.LastConfig.ConfigVersion.ProjectCreationTime;
            world.VTPAudioFileList.VTPAudioFileListXml.ProjectCompilationTime = Project.Universe.LastConfig.ConfigVersion.ProjectCompilationTime;
            world.VTPAudioFileList.VTPAudioFileListXml.DateOfGeneration = generationTime;
            world.VTPAudioFileList.VTPAudioFileListXml.SourceMachine = Project.Universe.LastConfig.ConfigVersion.SourceMachine;
            world.VTPAudioFileList.VTPAudioFileListXml.WasCreatedInAReleaseVersion = Project.IsTeltetiaReleaseVersion;

            //Now create a list of AudioFile configurations that can be used at the other end
            world.VTPAudioFileList.VTPAudioFileListXml.VTPAudioFiles = new List<VTPAudioFileXmlProxy>();
            foreach (VTPAudioFile vtpFile in (world.VTPAudioFiles))
            {
                // An entry without an AudioFile has nothing to compile and is skipped.
                if (vtpFile.AudioFile == null)
                    continue;
                VTPAudioFileXmlProxy proxy = new VTPAudioFileXmlProxy(vtpFile.AudioFile.FilenameAndRelativePath, vtpFile.Order);
                world.VTPAudioFileList.VTPAudioFileListXml.VTPAudioFiles.Add(proxy);
            }

            //Create the XML bytes
            world.VTPAudioFileList.VTPAudioFileListXmlInBytes = GenericXmlStreamer.RunSerializationToBytes<VTPAudioFileListXmlProxy>(world.VTPAudioFileList.VTPAudioFileListXml);
        }
        #endregion
        #endregion
    }
}
