using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Teltetia.Devices
{
    /// <summary>
    /// Manages access to the .xpcbin packages used for updating.
    /// </summary>
    public static class XPCBinFile
    {
        #region Constants

        /// <summary>
        /// This constant defines the maximum allowable length for the version string.
        /// </summary>
        private const int VERSION_STRING_LENGTH = 21;
        
        /// <summary>
        /// This constant defines the root element that contains all child elements of the xml file.
        /// </summary>
        private const string XmlBinElement = "XMLBIN";

        /// <summary>
        /// This constant defines the description element within the xpcbin file.
        /// </summary>
        private const string DescElement = "Description";

        /// <summary>
        /// This constant defines the version information element within the xpcbin file.
        /// </summary>
        private const string VersionInformationElement = "VersionInformation";

        /// <summary>
        /// This constant defines the compatibility list element within the xpcbin file.
        /// </summary>
        private const string AllowedDevsElement = "AllowedDevs";

        /// <summary>
        /// This constant defines the element that contains the encoded process file.
        /// </summary>
        public const string ProcFileElement = "ProcessList";

        /// <summary>
        /// This constant defines the element that contains the encoded binaries files.
        /// </summary>
        public const string FileElement = "File";

        /// <summary>
        /// This constant defines the element that contains the filename of the corresponding encoded
        /// binaries file.
        /// </summary>
        public const string FileElementName = "Filename";

        /// <summary>
        /// This constant defines the element that contains the encoded binaries file.
        /// </summary>
        public const string FileElementImage = "FileImage";

        /// <summary>
        /// This constant defines the process sub folder.
        /// </summary>
        private const string ProcessSubFolder = @"bins\";

        /// <summary>
        /// This constant defines the file extension for an xpcbin file.
        /// </summary>
        public const string FileExtension = ".xpcbin";

        #endregion

        #region Public Methods

        /// <summary>
        /// This method creates an XML (.xpcbin) file.
        /// </summary>
        /// <param name="allowedDevs">The allowed devices to receive this update.</param>
        /// <param name="description">The description of the update.</param>
        /// <param name="version">The version information associated with the update.</param>
        /// <param name="packageDetailsFilename">The filename of the assembled package details file
        /// containing all the configurations for the all of the devices.  The idea here is that each of
        /// the devices will useXPC ASSIGN calls to reference into the application's "file image" rather
        /// than calling ASSIGNFILE repeatedly.  This speeds things up considerably.</param>
        /// <param name="filesListFilename">The filename of the file that lists all individual XM2 files to be included in this package.</param>
        /// <param name="outFileName">The output filename of the xml file appriately formatted in XML for parsing
        /// by an application that is able to update devices.</param>
        /// <returns>True if the xml file was successfully created; otherwise, false.</returns>
        public static bool CreateXPCBinFile(string description,
                                string allowedDevs,
                                string version,
                                string packageDetailsFilename,
                                string filesListFilename,
                                string outFileName
                                )
        {
            // The details file, the file list and the output are all opened inside the try block,
            // so a failure here returns false and the streams already opened are closed.
            FileStream fsProc = null;
            BinaryReader brProc = null;
            FileStream fsFileList = null;
            StreamReader srFileList = null;
            XmlTextWriter xmlWriter = null;
            bool bSucceeded = true;

            try
            {
                fsProc = new FileStream(packageDetailsFilename, FileMode.Open, FileAccess.Read, FileShare.Read);
                brProc = new BinaryReader(fsProc);
                fsFileList = new FileStream(filesListFilename, FileMode.Open, FileAccess.Read, FileShare.Read);
                srFileList = new StreamReader(fsFileList);
                // The extension is always appended, so passing a name that already ends in .xpcbin
                // gives a doubled extension.
                xmlWriter = CreateXmlDocument(string.Format("{0}{1}", outFileName, FileExtension));

                // Convert.ToInt32 throws OverflowException for a file of 2 GB or more, which the
                // catch below turns into a false return.
                int procLength = System.Convert.ToInt32(fsProc.Length);
                byte[] procFileContents = brProc.ReadBytes(procLength);

                xmlWriter.WriteStartElement(string.Empty, DescElement, string.Empty);
                xmlWriter.WriteString(description);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(string.Empty, VersionInformationElement, string.Empty);
                xmlWriter.WriteString(version);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(string.Empty, AllowedDevsElement, string.Empty);
                // Device names are stored upper-cased with the invariant culture so
                // CheckValidAllowedStrings and readers compare them without culture effects.
                xmlWriter.WriteString(allowedDevs.ToUpper(CultureInfo.InvariantCulture));
                xmlWriter.WriteEndElement();

                //Write "package details file".
                xmlWriter.WriteStartElement(string.Empty, ProcFileElement, string.Empty);
                // A 4-byte little-endian length precedes the data in the same base64 run; a
                // 1000-byte file writes E8 03 00 00 and then 1000 bytes, and readers split them
                // apart again.
                xmlWriter.WriteBase64(ConvertInt32ToBytes(procLength), 0, 4); // 4 bytes -- file length;
                xmlWriter.WriteBase64(procFileContents, 0, procFileContents.Length);            
                xmlWriter.WriteEndElement();

                // Add the XM2 files within the package details file specified.
                string fileLine = string.Empty;
                // Listing stops at the first empty line or end of file, and also after any file
                // fails, so files listed after a blank line or a failure are left out.
                while (bSucceeded && ((fileLine = srFileList.ReadLine()) != null) && (fileLine.Length > 0))
                {
                    
                    // Each listed path is opened outside the inner try, so a missing file throws
                    // to the outer catch, which marks the build as failed.
                    FileStream fsFileSource = new FileStream(fileLine, FileMode.Open, FileAccess.Read, FileShare.Read);
                    BinaryReader brFileSource = new BinaryReader(fsFileSource);

                    try
                    {
                        // Encode the file and add this element to the XML document.
                        int fileLength = System.Convert.ToInt32(fsFileSource.Length);                        
                        byte[] fileContents = brFileSource.ReadBytes(fileLength);
                        xmlWriter.WriteStartElement(string.Empty, FileElement, string.Empty);
                        xmlWriter.WriteStartElement(string.Empty, FileElementName, string.Empty);
                        // Only the file name is stored, without its directory, and
                        // ReadXPCBinBinary looks files up by this exact name.
                        xmlWriter.WriteString(Path.GetFileName(fileLine));
                        xmlWriter.WriteEndElement();

                        xmlWriter.WriteStartElement(string.Empty, FileElementImage, string.Empty);
                        xmlWriter.WriteBase64(ConvertInt32ToBytes(fileLength), 0, 4); // 4 bytes -- file length;
                        xmlWriter.WriteBase64(fileContents, 0, fileContents.Length);
                        xmlWriter.WriteEndElement();
                        // The second end element closes the File element opened before Filename.
                        xmlWriter.WriteEndElement();
                    }
                    catch
                    {
                        // Part of a File element may already be written when this fails; the
                        // output file is still closed and left on disk, and only the return value
                        // reports the failure.
                        bSucceeded = false;
                    }                     
                    finally
                    {
                        // Clean up.
                        if (brFileSource != null)
                        {
                            brFileSource.Close();
                        }

                        if (fsFileSource != null)
                        {
                            fsFileSource.Close();
                            fsFileSource.Dispose();
                        }
                    }
                }
            }
            catch
            {
                bSucceeded = false;
            }
            finally
            {
                // Clean up all objects.
                if (xmlWriter != null)
                {
                    CloseXmlDocument(xmlWriter);
                }
                if (brProc != null)
                {
                    brProc.Close();
                }

                if (srFileList != null)
                {
                    srFileList.Close();
                }

                if (fsProc != null)
                {
                    fsProc.Close();
                    fsProc.Dispose();
                }

                if (fsFileList != null)
                {
                    fsFileList.Close();
                    fsFileList.Dispose();
                }
            }

            return bSucceeded;
        }

        /// <summary>
        /// Checks if the allowed list is empty or if it contains valid strings.
        /// </summary>
        /// <param name="allowedList">The comma separated list of allowed devices.</param>
        /// <returns>True if the list is empty or if it contains valid device types; otherwise, false.</returns>
        public static bool CheckValidAllowedStrings(string allowedList)
        {
            // Split never returns null or an empty array, so the two checks below do not fire; an
            // empty input yields one empty entry that must then pass the device lookup.
            string[] allowedStrings = allowedList.Split(new char[] { ',' });

            if (allowedStrings == null)
            {
                return false;
            }

            if (allowedStrings.Length == 0)
            {
                return false;
            }

            for (int i = 0; i < allowedStrings.Length; i++)
            {
                string devType = allowedStrings[i].ToUpper(CultureInfo.InvariantCulture);
                // A match on ALL accepts the whole list at once, even if an entry after it is not
                // a known device.
                if (devType == "ALL")
                {
                    return true;
                }

                // Entries are not trimmed, so a space after a comma makes the name fail this
                // lookup.
                if (Devices.GetDeviceType(devType) == DeviceType.NONE)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// This method interrogates the specified XPCBIN file, returning the package header information.
        /// </summary>
        /// <param name="xbinFileName">The XPCBin file name to interrogate.</param>
        /// <param name="description">The reference to the string that will be populated with the description.</param>
        /// <param name="allowedDevs">The reference to the string that will be populated with the allowed devices string.</param>
        /// <param name="version">The reference to the string that will be populated with the version.</param>
        /// <returns><c>true</c> if the information was successfully retrieved; otherwise, <c>false</c>.</returns>
        public static bool ReadXPCBinHeader(string xbinFileName, out string description, out string allowedDevs, out string version)
        {
            bool bSucceeded = false;
            description = string.Empty;
            allowedDevs = string.Empty;
            version = string.Empty;

            StringBuilder xbinCutDown = new StringBuilder();
            try
            {
                bool bBinaryReached = false;
                // The header is expected within the first few lines; a larger file without the
                // AllowedDevs element in that span is rejected without reading the encoded
                // payload.
                int limit = 5; // If we have read past this many lines, we'll terminate the process.

                using (StreamReader reader = new StreamReader(xbinFileName))
                {
                    int linesRead = 0;
                    while (!reader.EndOfStream)
                    {
                        string currentLine = reader.ReadLine();
                        xbinCutDown.AppendLine(currentLine);
                        linesRead++;

                        // The match is on the plain text, so it relies on CreateXPCBinFile writing
                        // each header element on its own line with indenting; AllowedDevs is
                        // written last, so Description and VersionInformation are already
                        // collected.
                        if (currentLine.Contains(AllowedDevsElement))
                        {
                            bBinaryReached = true;
                            break;
                        }

                        // With a limit of 5, reading stops after the sixth line when no
                        // AllowedDevs line has appeared.
                        if (linesRead > limit)
                        {
                            return bSucceeded;
                        }
                    }
                }

                // If we found the required elements, mock up a valid XML file.
                if (bBinaryReached)
                {
                    // Closing the root element by hand turns the truncated text into a document
                    // that can be parsed without reading the binary content.
                    xbinCutDown.AppendLine(string.Format("</{0}>", XmlBinElement));
                }
                else
                {
                    return bSucceeded;
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (FileNotFoundException)
            {
                return bSucceeded;
            }
            catch (DirectoryNotFoundException)
            {
                return bSucceeded;
            }
            catch (IOException)
            {
                return bSucceeded;
            }

            try
            {
                XmlDocument container = new XmlDocument();
                // With no resolver set, external entities and DTDs named in the file are not
                // fetched.
                container.XmlResolver = null;
                container.LoadXml(xbinCutDown.ToString());
                var xmlDoc = container.DocumentElement;
                // The paths are absolute from the XMLBIN root, so a file with another root name
                // yields empty strings while still returning true.
                var searchString = string.Format("/{0}/", XmlBinElement);

                var node = xmlDoc.SelectSingleNode(searchString + DescElement);
                if (node != null)
                {
                    description = node.InnerText;
                }

                node = xmlDoc.SelectSingleNode(searchString + AllowedDevsElement);
                if (node != null)
                {
                    allowedDevs = node.InnerText;
                }

                node = xmlDoc.SelectSingleNode(searchString + VersionInformationElement);
                if (node != null)
                {
                    version = node.InnerText;
                }

                // Success here means only that the cut-down header parsed; any of the three values
                // may still be empty if its element was absent.
                bSucceeded = true;
            }
            catch (XmlException)
            {
                // Ignore.
            }
            catch (System.Xml.XPath.XPathException)
            {
                // Ignore.
            }

            return bSucceeded;
        }

        /// <summary>
        /// Traverses through the XPCBIN file and extracts the details file byte stream.
        /// </summary>
        /// <param name="xbinFileName">The XPCBIN file name.</param>
        /// <param name="length">The length of the returned byte array.</param>
        /// <returns>The search file byte array, if found; otherwise, null.</returns>
        public static byte[] ReadXPCBinPackageDetailsFileBinary(string xbinFileName, ref int length)
        {
            // PTA device managment files should conform to the XMLBIN format. Look for 
            // the desired "File" element.
            XmlTextReader xmlTextReader = null;

            try
            {
                xmlTextReader = new XmlTextReader(xbinFileName);
            }
            catch (FileNotFoundException)
            {
                return null;
            }
            catch (DirectoryNotFoundException)
            {
                return null;
            }
            catch (System.Net.WebException)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
            catch (UriFormatException)
            {
                return null;
            }
            catch (IOException)
            {
                return null;
            }

            // With no resolver set, the reader does not fetch external resources referenced by the
            // file.
            xmlTextReader.XmlResolver = null;

            byte[] length_buf = new byte[4];
            byte[] bin_bytes = null;
            length = 0;

            try
            {
                while (xmlTextReader.Read())
                {
                    if ((xmlTextReader.NodeType == XmlNodeType.Element) &&
                        (xmlTextReader.Name == ProcFileElement))
                    {
                        int n = 0;
                        // The first 4 decoded bytes are the length prefix written by
                        // ConvertInt32ToBytes; BitConverter reads them back correctly only on a
                        // little-endian machine.
                        n += xmlTextReader.ReadBase64(length_buf, 0, 4);
                        int binLength = BitConverter.ToInt32(length_buf, 0);
                        int bytesRead;
                        // Reading in chunks up to the declared length means a wrong prefix cannot
                        // force a large allocation before data is present.
                        bin_bytes = ReadBase64Content(xmlTextReader, binLength, out bytesRead);
                        n += bytesRead;
                        // The 4 prefix bytes are taken off, so length is the number of payload
                        // bytes actually decoded, which can be below the declared length if the
                        // element is short.
                        length = n - 4;
                        // Only the first ProcessList element is used.
                        break;
                    }
                }
            }
            catch (XmlException)
            {
                return null;
            }
            finally
            {
                try
                {
                    xmlTextReader.Close();
                }
                catch (System.Net.WebException)
                {
                    //Ignore.
                }
                catch (FileNotFoundException)
                {
                    //Ignore.
                }
                catch (DirectoryNotFoundException)
                {
                    //Ignore.
                }
                catch (InvalidOperationException)
                {
                    //Ignore.
                }
                catch (UriFormatException)
                {
                    //Ignore.
                }
                catch (IOException)
                {
                    //Ignore.
                }
            }

            return bin_bytes;
        }

        /// <summary>
        /// Goes through the XPCBIN file and finds the associated XM2 file.
        /// </summary>
        /// <param name="xbinFileName">The XPCBIN filename.</param>
        /// <param name="whichBin">The XM2 file to find.</param>
        /// <param name="length">The length of the returned byte array.</param>
        /// <returns>A byte array of the XM2 file, if found.</returns>
        public static byte[] ReadXPCBinBinary(string xbinFileName, string whichBin, ref int length)
        {
            bool bFoundRequestedBin = false;

            // PTA device managment files should conform to the XMLBIN format. Look for 
            // the desired "File" element.
            XmlTextReader xmlTextReader = null;

            try
            {
                xmlTextReader = new XmlTextReader(xbinFileName);
            }
            catch (FileNotFoundException)
            {
                return null;
            }
            catch (DirectoryNotFoundException)
            {
                return null;
            }
            catch (System.Net.WebException)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
            catch (UriFormatException)
            {
                return null;
            }
            catch (IOException)
            {
                return null;
            }

            xmlTextReader.XmlResolver = null;

            byte[] length_buf = new byte[4];
            byte[] bin_bytes = null;
            length = 0;

            try
            {
                // Any File element is searched through, and a Filename that does not match leaves
                // the inner loop running into following elements until a match or the end of the
                // document.
                while (!bFoundRequestedBin && xmlTextReader.Read())
                {
                    if ((xmlTextReader.NodeType == XmlNodeType.Element) &&
                        (xmlTextReader.Name == FileElement))
                    {
                        while (!bFoundRequestedBin && xmlTextReader.Read())
                        {
                            if ((xmlTextReader.NodeType == XmlNodeType.Element) &&
                                (xmlTextReader.Name == FileElementName))
                            {
                                // Moving one node forward lands on the Filename text; an empty
                                // Filename gives an element end node with an empty value instead.
                                xmlTextReader.Read();
                                // The comparison is exact and case-sensitive against the stored
                                // file name without a directory.
                                if (xmlTextReader.Value == whichBin)
                                {
                                    //First look for the filename tag - it means we've found the right element now look for the filedata tag.
                                    while (!bFoundRequestedBin && xmlTextReader.Read())
                                    {
                                        //See if we find the file image tag.
                                        if ((xmlTextReader.NodeType == XmlNodeType.Element) && 
                                            (xmlTextReader.Name == FileElementImage))
                                        {
                                            int n = 0;
                                            // The first 4 decoded bytes are the little-endian
                                            // length prefix, read back as in
                                            // ReadXPCBinPackageDetailsFileBinary.
                                            n += xmlTextReader.ReadBase64(length_buf, 0, 4);
                                            int binLength = BitConverter.ToInt32(length_buf, 0);
                                            int bytesRead;
                                            bin_bytes = ReadBase64Content(xmlTextReader, binLength, out bytesRead);
                                            n += bytesRead;
                                            // length excludes the 4-byte prefix and counts only
                                            // the payload bytes actually read.
                                            length = n - 4;
                                            bFoundRequestedBin = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Xml.XmlException)
            {
                // Malformed XML or a negative declared length, which ReadBase64Content reports as
                // an XmlException, makes this return null.
                return null;
            }
            catch (ArgumentNullException)
            {
                return null;
            }
            catch (ArgumentOutOfRangeException)
            {
                return null;
            }
            catch (DirectoryNotFoundException)
            {
                return null;
            }
            catch (FileNotFoundException)
            {
                return null;
            }
            catch (IOException)
            {
                return null;
            }
            finally
            {
                try
                {
                    if (xmlTextReader != null)
                    {
                        xmlTextReader.Close();
                    }
                }
                catch (System.Net.WebException)
                {
                    //Ignore.
                }
                catch (FileNotFoundException)
                {
                    //Ignore.
                }
                catch (DirectoryNotFoundException)
                {
                    //Ignore.
                }
                catch (InvalidOperationException)
                {
                    //Ignore.
                }
                catch (UriFormatException)
                {
                    //Ignore.
                }
                catch (IOException)
                {
                    //Ignore.
                }
            }

            return bin_bytes;
        }

        /// <summary>
        /// This method returns the list of XM2 files contained within the xpcbin.
        /// </summary>
        /// <param name="xbinFileName">The XPCBIN filename.</param>
        /// <returns>The list of XM2 file names within the xpcbin, if any; otherwise, null.</returns>
        public static List<string> ReadXPCBinFilenames(string xbinFileName)
        {
            // PTA device managment files should conform to the XMLBIN format. Look for 
            // the desired "File" element.
            XmlTextReader xmlTextReader = null;

            try
            {
                xmlTextReader = new XmlTextReader(xbinFileName);
            }
            catch (FileNotFoundException)
            {
                return null;
            }
            catch (DirectoryNotFoundException)
            {
                return null;
            }
            catch (System.Net.WebException)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
            catch (UriFormatException)
            {
                return null;
            }
            catch (IOException)
            {
                return null;
            }

            if (xmlTextReader == null)
            {
                return null;
            }

            xmlTextReader.XmlResolver = null;

            List<string> fileNames = new List<string>();

            try
            {
                while (xmlTextReader.Read())
                {
                    if ((xmlTextReader.NodeType == XmlNodeType.Element) &&
                        (xmlTextReader.Name == FileElement))
                    {
                        // After the first File element this inner loop runs to the end of the
                        // document, so Filename elements in every later File element are collected
                        // here as well.
                        while (xmlTextReader.Read())
                        {
                            if ((xmlTextReader.NodeType == XmlNodeType.Element) &&
                                    (xmlTextReader.Name == FileElementName))
                            {
                                xmlTextReader.Read();
                                // Only text nodes are kept, so an empty Filename element adds no
                                // entry.
                                if (xmlTextReader.NodeType == XmlNodeType.Text)
                                {
                                    fileNames.Add(xmlTextReader.Value);
                                }
                            }
                        }
                    }
                }
            }
            catch (FileNotFoundException)
            {
                return null;
            }
            catch (DirectoryNotFoundException)
            {
                return null;
            }
            catch (System.Net.WebException)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
            catch (UriFormatException)
            {
                return null;
            }
            catch (IOException)
            {
                return null;
            }
            catch (XmlException)
            {
                return null;
            }
            finally
            {
                // An error while closing discards the names already read and returns null.
                try
                {
                    xmlTextReader.Close();
                }
                catch (System.Net.WebException)
                {
                    fileNames = null;
                }
                catch (FileNotFoundException)
                {
                    fileNames = null;
                }
                catch (DirectoryNotFoundException)
                {
                    fileNames = null;
                }
                catch (InvalidOperationException)
                {
                    fileNames = null;
                }
                catch (UriFormatException)
                {
                    fileNames = null;
                }
                catch (IOException)
                {
                    fileNames = null;
                }
            }

            return fileNames;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Creates an Xml document object that will contain the create XPC*.xpcbin file.
        /// </summary>
        /// <param name="xmlFileName">The name of the output file.</param>
        /// <returns>The XmlTextWriter object containing the xml document writer.</returns>
        private static XmlTextWriter CreateXmlDocument(string xmlFileName)
        {
            // Create a new XML file to contain the package and the file images.
            XmlTextWriter xmlWriter = new XmlTextWriter(xmlFileName, null);
            xmlWriter.Formatting = Formatting.Indented;
            xmlWriter.Indentation = 2;
            // Namespace handling is off, so element names are written as plain local names, which
            // the readers match on with Name.
            xmlWriter.Namespaces = false;
            xmlWriter.WriteStartDocument();
            // The root element stays open for the caller to write into; CloseXmlDocument ends it.
            xmlWriter.WriteStartElement(XmlBinElement, string.Empty);

            return xmlWriter;
        }

        /// <summary>
        /// Closes the open elements and finalizes the document.
        /// </summary>
        /// <param name="xmlWriter">The writer of the document to finalize.</param>
        private static void CloseXmlDocument(XmlTextWriter xmlWriter)
        {
            // This closes the XMLBIN root left open by CreateXmlDocument, so the writer must not
            // have other elements open at this point.
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            xmlWriter.Flush();
            xmlWriter.Close();
        }

        /// <summary>
        /// Reads up to the declared number of base64 encoded bytes from the current element,
        /// growing the buffer only as data is actually present.
        /// </summary>
        /// <param name="xmlTextReader">The reader positioned within the encoded element.</param>
        /// <param name="binLength">The declared length of the encoded content.</param>
        /// <param name="bytesRead">The number of bytes actually read.</param>
        /// <returns>The decoded bytes.</returns>
        private static byte[] ReadBase64Content(XmlTextReader xmlTextReader, int binLength, out int bytesRead)
        {
            // A negative declared length, such as a corrupt prefix with its top bit set, is
            // reported as malformed XML.
            if (binLength < 0)
            {
                throw new XmlException("Invalid encoded file length.");
            }

            bytesRead = 0;
            using (MemoryStream content = new MemoryStream())
            {
                byte[] chunk = new byte[4096];
                while (bytesRead < binLength)
                {
                    // Each request is capped at both the chunk size and the bytes still owed, so
                    // no more than the declared length is consumed.
                    int n = xmlTextReader.ReadBase64(chunk, 0, Math.Min(chunk.Length, binLength - bytesRead));
                    if (n <= 0)
                    {
                        // Zero means the element's encoded content has run out; the shorter data
                        // is returned and bytesRead shows how much was decoded.
                        break;
                    }

                    content.Write(chunk, 0, n);
                    bytesRead += n;
                }

                return content.ToArray();
            }
        }

        /// <summary>
        /// Converts a 32bit integer into an equivalent four byte byte array.
        /// </summary>
        /// <param name="num">The number to convert.</param>
        /// <returns>A four byte byte array representing the number.</returns>
        private static byte[] ConvertInt32ToBytes(int num)
        {
            byte[] retVal = new byte[4];

            // Bytes are written lowest first, so 1000 (0x3E8) gives E8 03 00 00, matching
            // BitConverter on a little-endian machine.
            retVal[0] = (byte)(num & 0xFF);
            retVal[1] = (byte)((num & 0xFF00) >> 8);
            retVal[2] = (byte)((num & 0xFF0000) >> 16);
            // The mask with 0xFF000000 widens num to long, so a negative number still gives its
            // top byte; -1 gives FF FF FF FF.
            retVal[3] = (byte)((num & 0xFF000000) >> 24);

            return retVal;
        }
        #endregion
    }
}
