using Teltetia.Compression;
using Teltetia.Cryptography;
using Teltetia.Framework.Xml;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.Text;

namespace Teltetia.TTS.VoicePackage
{
    /// <summary>
    /// Create and verify TTS Voice Packages
    /// </summary>
    public static class TTSVoicePackage
    {
        /// <summary>
        /// Voice package extension name
        /// </summary>
        public static string VoicePackageExtension = ".vvp";

        /// <summary>
        /// Voice package data file name
        /// </summary>
        public static string VoiceDataFilename = "voice.dat";

        /// <summary>
        /// Voice package information file name
        /// </summary>
        public static string VoiceInformationFilename = "voice.xml";

        /// <summary>
        /// Create a new voice package
        /// </summary>
        /// <param name="outputFilename">The name of the voice package file</param>
        /// <param name="sourceFilename">The source voice file to package</param>
        /// <param name="packageInformation">The voice package information</param>
        /// <param name="privateKey">Package owner private key</param>
        /// <returns>true if voice package created, false if voice package creation failed</returns>
        public static bool CreateNewVoicePackage(string outputFilename,
                                                 string sourceFilename,
                                                 TTSVoicePackageInfo packageInformation,
                                                 string privateKey)
        {
            // temporary files
            string voicePackageInformationFile = string.Empty;
            try
            {
                System.Console.WriteLine("@ " + DateTime.Now.ToLongTimeString() + " Creating Package: " + sourceFilename);

                // get the voice package information signature
                packageInformation.PackageSignature = PublicPrivateKeyEncryption.GenerateSignatureUsingSHA1(new System.IO.MemoryStream(Encoding.ASCII.GetBytes(packageInformation.GetPackageDescriptionString())), privateKey);
                System.Console.WriteLine("@ " + DateTime.Now.ToLongTimeString() + " Package signature computed...");
                // get the voice data signature
                packageInformation.VoiceSignature = PublicPrivateKeyEncryption.GenerateSignatureUsingSHA1((Stream)File.OpenRead(sourceFilename), privateKey);
                System.Console.WriteLine("@ " + DateTime.Now.ToLongTimeString() + " Voice signature computed...");

                // create a temporary output files
                voicePackageInformationFile = Path.GetTempFileName();

                // add the voice package information to the output file
                if (GenericXmlStreamer.RunSerialization<TTSVoicePackageInfo>(packageInformation,
                                                                             voicePackageInformationFile) == false)
                {
                    return false;
                }
                System.Console.WriteLine("@ " + DateTime.Now.ToLongTimeString() + " Package XML generated...");

                // create new package
                using (var zipStream = new ZipOutputStream(File.Create(outputFilename)))
                {
                    // maximum level of compression
                    zipStream.SetLevel(9);

                    // add the voice package information to the zip file
                    if (Zip.AddFileToZip(zipStream,
                                         voicePackageInformationFile,
                                         VoiceInformationFilename) == false)
                    {
                        RemoveFile(voicePackageInformationFile);
                        return false;
                    }
                    RemoveFile(voicePackageInformationFile);
                    System.Console.WriteLine("@ " + DateTime.Now.ToLongTimeString() + " Package XML added to zip...");

                    // add the voice data to the zip file
                    if (Zip.AddFileToZip(zipStream,
                                         sourceFilename,
                                         VoiceDataFilename) == false)
                    {
                        return false;
                    }
                    System.Console.WriteLine("@ " + DateTime.Now.ToLongTimeString() + " Package generated...");
                }
                return true;

            } catch (ArgumentNullException)
            {
                return false;
            } catch (PathTooLongException)
            {
                return false;
            } catch (DirectoryNotFoundException)
            {
                return false;
            } catch (UnauthorizedAccessException)
            {
                return false;
            } catch (ArgumentOutOfRangeException)
            {
                return false;
            } catch (FileNotFoundException)
            {
                return false;
            } catch (ArgumentException)
            {
                return false;
            } catch (IOException)
            {
                return false;
            } catch (NotSupportedException)
            {
                return false;
            } finally
            {
                RemoveFile(voicePackageInformationFile);
            }
        }

        /// <summary>
        /// Verify the Voice Package
        /// </summary>
        /// <param name="filename">The filename of the voice package</param>
        /// <param name="publicKey">The public key</param>
        /// <returns>true if filename is a verified voice package, false if not</returns>
        public static bool VerifyTTSVoicePackage(string filename,
                                                 string publicKey)
        {
            // returned verification
            bool verification = false;

            // zip file handle
            ZipFile zipFile = null;

            // create temporary file
            string temporaryVoicePackageFile = string.Empty;
            try
            {
                // open the zip file
                zipFile = new ZipFile(File.OpenRead(filename));

                // get the voice package information zip entry from zip file
                ZipEntry entry = zipFile.GetEntry(VoiceInformationFilename);

                // create temporar file
                temporaryVoicePackageFile = Path.GetTempFileName();

                // extract the voice package information zip entries
                if (Zip.ExtractFileFromZipToDisk(zipFile,
                                                 entry,
                                                 temporaryVoicePackageFile) == true)
                {
                    // get the voice package infomation
                    TTSVoicePackageInfo packageInfo = GenericXmlStreamer.RunDeSerialization<TTSVoicePackageInfo>(temporaryVoicePackageFile);

                    // if verify succeeded
                    if (packageInfo != null &&
                        PublicPrivateKeyEncryption.VerifySignatureUsingSHA1(new System.IO.MemoryStream(Encoding.ASCII.GetBytes(packageInfo.GetPackageDescriptionString())),
                                                                            publicKey,
                                                                            (string)packageInfo.PackageSignature) == true)
                    {
                        // get the voice data zip entry from zip file
                        ZipEntry zipEntry = zipFile.GetEntry(VoiceDataFilename);

                        // open the voice data zip entry stream
                        using (Stream stream = zipFile.GetInputStream(zipEntry))
                        {
                            // verify the voice data signature
                            if (PublicPrivateKeyEncryption.VerifySignatureUsingSHA1(stream,
                                                                                    publicKey,
                                                                                    packageInfo.VoiceSignature) == true)
                            {
                                // verify succeeded
                                verification = true;
                            }
                        }
                    }
                }
            } catch (ArgumentNullException)
            {
                // verify failed
                verification = false;
            } catch (ArgumentException)
            {
                // verify failed
                verification = false;
            } catch (PathTooLongException)
            {
                // verify failed
                verification = false;
            } catch (DirectoryNotFoundException)
            {
                // verify failed
                verification = false;
            } catch (UnauthorizedAccessException)
            {
                // verify failed
                verification = false;
            } catch (FileNotFoundException)
            {
                // verify failed
                verification = false;
            } catch (NotSupportedException)
            {
                // verify failed
                verification = false;
            } catch (ICSharpCode.SharpZipLib.SharpZipBaseException)
            {
                // verify failed
                verification = false;
            } catch (IOException)
            {
                // verify failed
                verification = false;
            } finally
            {
                // close the open zip file
                if (zipFile != null)
                {
                    zipFile.Close();
                }

                // delete the temporary file
                RemoveFile(temporaryVoicePackageFile);
            }

            // return the verify result
            return verification;
        }

        /// <summary>
        /// Remove a file from disk
        /// </summary>
        /// <param name="filename">The name of the file to remove from disk</param>
        private static void RemoveFile(string filename)
        {
            if (!string.IsNullOrEmpty(filename) && File.Exists(filename) == true)
            {
                try
                {
                    // delete the file
                    File.Delete(filename);
                    
                } catch (ArgumentNullException)
                {
                } catch (ArgumentException)
                {
                } catch (DirectoryNotFoundException)
                {
                } catch (NotSupportedException)
                {
                } catch (PathTooLongException)
                {
                } catch (IOException)
                {
                } catch (UnauthorizedAccessException)
                {
                }
            }
        }

        /// <summary>
        /// Extract the Voice Package information from the Voice Package
        /// </summary>
        /// <param name="filename">The voice package filename</param>
        /// <returns>TTSVoicePackageInfo object, null if failed to extract</returns>
        public static TTSVoicePackageInfo ExtractTTSVoicePackageInformation(string filename)
        {
            TTSVoicePackageInfo packageInformation = null;
            ZipFile zipFile = null;
            string temporaryVoicePackageFile = string.Empty;
            try
            {
                // open the zip file
                zipFile = new ZipFile(File.OpenRead(filename));

                // get the voice package information zip entry from zip file
                ZipEntry entry = zipFile.GetEntry(VoiceInformationFilename);

                // create temporar file
                temporaryVoicePackageFile = Path.GetTempFileName();

                // extract the voice package information zip entries
                if (Zip.ExtractFileFromZipToDisk(zipFile,
                                                 entry,
                                                 temporaryVoicePackageFile) == true)
                {
                    // get the voice package infomation
                    packageInformation = GenericXmlStreamer.RunDeSerialization<TTSVoicePackageInfo>(temporaryVoicePackageFile);
                }
            } catch (ArgumentNullException)
            {
            } catch (ArgumentException)
            {
            } catch (PathTooLongException)
            {
            } catch (DirectoryNotFoundException)
            {
            } catch (UnauthorizedAccessException)
            {
            } catch (FileNotFoundException)
            {
            } catch (NotSupportedException)
            {
            } catch (ICSharpCode.SharpZipLib.SharpZipBaseException)
            {
            } catch (IOException)
            {
            } finally
            {
                // close the open zip file
                if (zipFile != null)
                {
                    zipFile.Close();
                }

                // delete the temporary file
                RemoveFile(temporaryVoicePackageFile);
            }

            // return the package information
            return packageInformation;
        }

        /// <summary>
        /// Extract the voice data from the voice package
        /// </summary>
        /// <param name="filename">The voice package filename</param>
        /// <param name="destinationFolder">The output folder</param>
        /// <returns>true if successful, false if failed</returns>
        public static bool ExtractTTSVoiceDataFromPackage(string filename, string destinationFolder)
        {
            bool success = true;
            ZipFile packageZipFile = null;
            ZipFile dataZipFile = null;
            string voiceDataFile = null;
            try
            {
                // open the zip file
                packageZipFile = new ZipFile(File.OpenRead(filename));

                // get the package data zip entry
                ZipEntry entry = packageZipFile.GetEntry(VoiceDataFilename);

                // the destination folder must exist
                if (Directory.Exists(destinationFolder) == true)
                {
                    // create temporary file
                    voiceDataFile = Path.GetTempFileName();

                    // extract the package data zip entries
                    if (Zip.ExtractFileFromZipToDisk(packageZipFile,
                                                     entry,
                                                     voiceDataFile) == true)
                    {
                        // open the voice data zip file
                        dataZipFile = new ZipFile(voiceDataFile);

                        // full path of the destination folder, ending in a separator
                        string destinationRoot = Path.GetFullPath(destinationFolder);
                        if (destinationRoot.EndsWith(Path.DirectorySeparatorChar.ToString()) == false)
                        {
                            destinationRoot += Path.DirectorySeparatorChar;
                        }

                        // extract the voice data zip entries
                        foreach (ZipEntry zipEntry in dataZipFile)
                        {
                            // is the zip entry a file
                            if (zipEntry.IsFile == true)
                            {
                                // the zip entry must stay inside the destination folder
                                string entryPath = Path.GetFullPath(Path.Combine(destinationFolder,
                                                                                 zipEntry.Name));
                                if (entryPath.StartsWith(destinationRoot, StringComparison.OrdinalIgnoreCase) == false)
                                {
                                    success = false;
                                    continue;
                                }

                                // extract the zip entry
                                if (Zip.ExtractFileFromZipToDisk(dataZipFile,
                                                                 zipEntry,
                                                                 entryPath) == false)
                                {
                                    success = false;
                                }
                            }
                        }
                    } else
                    {
                        success = false;
                    }
                } else
                {
                    success = false;
                }
            } catch (ICSharpCode.SharpZipLib.SharpZipBaseException)
            {
                success = false;
            } catch (ArgumentNullException)
            {
                success = false;
            } catch (ArgumentException)
            {
                success = false;
            } catch (PathTooLongException)
            {
                success = false;
            } catch (DirectoryNotFoundException)
            {
                success = false;
            } catch (UnauthorizedAccessException)
            {
                success = false;
            } catch (FileNotFoundException)
            {
                success = false;
            } catch (NotSupportedException)
            {
                success = false;
            } catch (IOException)
            {
                success = false;
            } finally
            {
                // close the open zip file
                if (packageZipFile != null)
                {
                    packageZipFile.Close();
                }

                if (dataZipFile != null)
                {
                    dataZipFile.Close();
                }

                // delete the temporary file
                RemoveFile(voiceDataFile);
            }

            return success;
        }
    }
}
