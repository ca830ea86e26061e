using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Framework.Xml;
using Teltetia.Encryption;

namespace Teltetia.BusinessLayer.Managers
{
    /// <summary>
    /// Provides utility functions around instances of VTPUserList.
    /// </summary>
    public static class VTPUserListManager
    {
        #region Public Methods...

        #region UpdateUniverseFromImportedXML...

        /// <summary>
        /// Updates the VTPUserList for a universe using an imported serialized user list.
        /// </summary>
        /// <param name="importedXML">The imported xml file.</param>
        public static void UpdateUniverseFromImportedXML(ETAPUserListXMLProxy importedXML)
        {
            // The imported proxy is stored as it is, and VTPUsers is not rebuilt from it.
            Project.Universe.VTPUserList.VTPUserListXML = importedXML;

            // Now update the XML bytes to reflect these changes
            MemoryStream xmlstream = GenericXmlStreamer.RunSerialization<ETAPUserListXMLProxy>(importedXML);
            Project.Universe.VTPUserList.VTPUserListXMLInBytes = xmlstream.ToArray();

            // The FTP flags are copied back from the imported list into the universe.
            Project.Universe.EnableFtp = Project.Universe.VTPUserList.VTPUserListXML.EnableFTP;
            Project.Universe.EnableFtpAnonymousUser = Project.Universe.VTPUserList.VTPUserListXML.EnableFTPAnonymousUser;
        }
        #endregion

        #region CompileVTPUserListXML...

        /// <summary>
        /// Compiles the VTP user list to an xml format.
        /// </summary>
        /// <param name="guiBuildNumber">The build version of the GUI.</param>
        /// <param name="generationTime">The build time of the GUI.</param>
        public static void CompileVTPUserListXML(uint guiBuildNumber, DateTime generationTime)
        {
            // Each compile replaces the whole user list object.
            Project.Universe.VTPUserList = new VTPUserList();

            //Store some basic properties of the data we have here first...
            //Some minor replications here for clarity during imports from the two xml instances
            Project.Universe.VTPUserList.VTPUserListXML = new ETAPUserListXMLProxy();
            Project.Universe.VTPUserList.VTPUserListXML.DateOfGeneration = generationTime;
            Project.Universe.VTPUserList.VTPUserListXML.ProjectCompilationTime = Project.Universe.LastConfig.ConfigVersion.ProjectCompilationTime;
            Project.Universe.VTPUserList.VTPUserListXML.ProjectCreationTime = Project.Universe.LastConfig.ConfigVersion.ProjectCreationTime;
            Project.Universe.VTPUserList.VTPUserListXML.SourceMachine = Project.Universe.LastConfig.ConfigVersion.SourceMachine;
            Project.Universe.VTPUserList.VTPUserListXML.ConfigVersionNumber = Project.Universe.LastConfig.ConfigVersion.Version;
            Project.Universe.VTPUserList.VTPUserListXML.WasCreatedInAReleaseVersion = Project.IsTeltetiaReleaseVersion;
            Project.Universe.VTPUserList.VTPUserListXML.GUIVersionNumber = guiBuildNumber;
            Project.Universe.VTPUserList.VTPUserListXML.EnableFTP = Project.Universe.EnableFtp;
            Project.Universe.VTPUserList.VTPUserListXML.EnableFTPAnonymousUser = Project.Universe.EnableFtpAnonymousUser;

            //Now create a list of user configurations that can be used at the other end
            Project.Universe.VTPUserList.VTPUserListXML.ETAPUsers = new List<ETAPUserXMLProxy>();
            // Every user is serialised before the screening below, so the _ncvtp users stay in the
            // compiled bytes.
            foreach (VTPUser user in (Project.Universe.VTPUsers))
            {
                Project.Universe.VTPUserList.VTPUserListXML.ETAPUsers.Add(new ETAPUserXMLProxy(user.Name,user.EncryptedPassword, user.Seed));
            }

            //Create the XML bytes
            MemoryStream xmlstream = GenericXmlStreamer.RunSerialization<ETAPUserListXMLProxy>(Project.Universe.VTPUserList.VTPUserListXML);
            Project.Universe.VTPUserList.VTPUserListXMLInBytes = xmlstream.ToArray();

            // Screen out and do not display the usernames associated with CVM
            int index = 0;
            // The index moves forward only when nothing was removed, because Remove shifts the
            // following entries down.
            while (index < Project.Universe.VTPUsers.Count)
            {
                VTPUser etapUser = Project.Universe.VTPUsers[index];
                // This is a case-sensitive, culture-sensitive substring match anywhere in the
                // name.
                if (etapUser.Name.IndexOf(@"_ncvtp") > -1)
                {
                    Project.Universe.VTPUsers.Remove(etapUser);
                }
                else
                {
                    index++;
                }
            }
        }
        #endregion

        #region GenerateSeed...

        /// <summary>
        /// Generates a seed value.
        /// </summary>
        /// <returns>The seed value.</returns>
        public static string GenerateSeed()
        {
            byte[] randomBytes = new byte[4];
            using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
            {
                generator.GetBytes(randomBytes);
            }
            // Masking the sign bit keeps the seed between 0 and 2147483647.
            return CryptoManager.GetSeedString(BitConverter.ToInt32(randomBytes, 0) & 0x7fffffff);
        }
        #endregion

        #region GenerateEncryptedPassword...

        /// <summary>
        /// Encrypts a password using the specified seed.
        /// </summary>
        /// <param name="password">The password to encrypt.</param>
        /// <param name="seed">The encryption seed.</param>
        /// <returns>The encrypted password.</returns>
        public static string GenerateEncryptedPassword(string password, string seed)
        {
            return CryptoManager.GetEncryptedPasswordString(password, seed);            
        }
        #endregion
        #endregion
    }
}
