/*
 * Copies the sample audio files that ship beside the executable into the audio repository at
 * start-up. InitialiseService builds the samples path and walks its whole folder tree. Each file
 * whose extension is one that AudioFileService supports is copied to the same relative path under
 * AudioFileService.RepositoryPath and then preprocessed there. Files already present in the
 * repository are left alone, and file errors are swallowed one file at a time.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace Teltetia.Gui.Services
{
    static public class SampleService
    {
        static public void InitialiseService()
        {
            // Built by string concatenation, giving <executable folder>\Samples\Audio Files.
            FullPathToSampleAudioFilesSubDirectory = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + SampleAudioFilesSubDirectory;
            
            LoadAnySampleAudioFiles();
        }

        static void LoadAnySampleAudioFiles()
        {
            if(Directory.Exists(FullPathToSampleAudioFilesSubDirectory))
            {
                RecursivelyProcessAndImportAllFilesFromDirectory(FullPathToSampleAudioFilesSubDirectory);
            }
        }

        static void RecursivelyProcessAndImportAllFilesFromDirectory(string fullPathToSampleAudioFiles)
        {
            // Subfolders are handled before the folder's own files, so the tree is walked depth
            // first.
            foreach (string directory in Directory.GetDirectories(fullPathToSampleAudioFiles))
            {
                RecursivelyProcessAndImportAllFilesFromDirectory(directory);
            }

            foreach (string file in Directory.GetFiles(fullPathToSampleAudioFiles))
            {
                foreach (string extension in AudioFileService.SupportedExtensions)
                {
                    // Path.GetExtension keeps the leading dot and == compares case, so a file
                    // counts only when its extension equals a listed entry exactly.
                    if (Path.GetExtension(file) == extension)
                    {
                        // needs copying to the local repository, keeping its path relative to the samples folder
                        string repositoryDestination = AudioFileService.RepositoryPath + Path.DirectorySeparatorChar + file.Substring(FullPathToSampleAudioFilesSubDirectory.Length + 1);

                        // For <samples>\Bells\ding.wav the destination is
                        // <repository>\Bells\ding.wav, with the +1 dropping the separator after
                        // the samples path. A file already present there is neither copied nor
                        // preprocessed again.
                        if (File.Exists(repositoryDestination) == false)
                        {
                            // Any of the errors caught below abandons only this file, and the walk
                            // carries on with the next one.
                            try
                            {
                                // ensure the subdirectory exists
                                string containingDir = Path.GetDirectoryName(repositoryDestination);
                                if (Directory.Exists(containingDir) == false)
                                {
                                    Directory.CreateDirectory(containingDir);
                                }

                                // copy the file from the samples to the repository destination
                                File.Copy(file, repositoryDestination);

                                // preprocess it, e.g. create a thumbnail
                                AudioFileService.ImportPreprocessAudioFileIntoLocalRepository(repositoryDestination);
                            }
                            catch (UnauthorizedAccessException ) { }
                            catch (ArgumentNullException ) { }
                            catch (ArgumentException ) { }
                            catch (PathTooLongException ) { }
                            catch (DirectoryNotFoundException ) { }
                            catch (FileNotFoundException ) { }
                            catch (IOException ) { }
                            catch (NotSupportedException ) { }
                        }
                        // Once an extension matches, the remaining extensions are not checked, so
                        // each file is handled at most once per walk.
                        break;
                    }
                }
            }
        }

        static public string BaseSampleSubDirectory = "\\Samples";
        /// <summary>
        /// Static initialisers run in textual order, so this takes BaseSampleSubDirectory's value
        /// at type initialisation. Changing that field later does not update this one.
        /// </summary>
        static public string SampleAudioFilesSubDirectory = BaseSampleSubDirectory + "\\Audio Files";

        /// <summary>
        /// Stays empty until InitialiseService sets it.
        /// </summary>
        static string FullPathToSampleAudioFilesSubDirectory = string.Empty;
    }
}
