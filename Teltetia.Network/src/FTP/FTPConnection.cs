/*
 * Uploads local files, caller streams and byte buffers to an FTP or FTPS server, and downloads,
 * lists and deletes files, all beneath one target folder fixed at construction. Each operation
 * builds its own FtpWebRequest through GenerateUri and applies the same settings: credentials,
 * keep-alive, binary mode, SSL and no proxy. The file and stream uploads first call
 * CreateRemotePathIfNecessary, which can remember folders it has confirmed in an optional
 * per-instance set. The downloads first ask GetRemoteFileSize for the length, so they know how
 * many bytes to read. The public operations report status through ResultOfLastOperation and their
 * return value, and some raise ProgressChanged while data moves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Teltetia.Network.FTP
{
    /// <summary>
    /// FTP Server Connection Class
    /// Can be used to perform actions upon an FTP Server
    /// eg. Upload files, download files, delete files, etc.
    /// </summary>
    public class FTPConnection
    {
        /// <summary>
        /// Raised through OnProgressChanged with this instance and a whole percentage. It fires
        /// during file uploads, buffer uploads and both downloads, but not during stream uploads.
        /// </summary>
        public event FTPProgressChangedHandler ProgressChanged;

        #region Constants
        public const char PortSeparatorChar = ':';
        public const char PathSeparatorChar = '/';
        public const bool ConnectionKeepAlive = true;

        /// <summary>
        /// Chunk size used by the upload read loops and both download loops. Each read asks for at
        /// most this many bytes, so one read buffer holds 1 MiB.
        /// </summary>
        private const int ReadBufferSizeInBytes = 1048576; // 1MB
        /// <summary>
        /// Largest slice SendBufferToServer writes to the request stream in one call. It controls
        /// how often progress is reported for buffer uploads.
        /// </summary>
        private const int WriteBufferSizeInBytes = 1048576; // 1MB

        /// <summary>
        /// GetCredentials returns this value, together with RemotePassword and RemotePortNumber,
        /// when SSL is off.
        /// </summary>
        private const string RemoteUserName = "<ftp-username>";
        private const string RemotePassword = "<ftp-password>";
        private const int RemotePortNumber = 21;

        /// <summary>
        /// GetCredentials returns this set instead when SSL is requested.
        /// </summary>
        private const string SecureRemoteUserName = "<ftps-username>";
        private const string SecureRemotePassword = "<ftps-password>";
        private const int SecureRemotePortNumber = 8050;
        #endregion

        #region Private Members
        /// <summary>
        /// Port placed after the host by GenerateUri in every request URI.
        /// </summary>
        private int _port;
        /// <summary>
        /// Built once in the constructor and attached to every request this instance creates.
        /// </summary>
        private NetworkCredential _networkCredentials;
        /// <summary>
        /// Host part of every request URI, written out with IPAddress.ToString.
        /// </summary>
        private IPAddress _ipaddress;
        /// <summary>
        /// Root folder on the server. Every remote name passed to the public methods is resolved
        /// beneath it.
        /// </summary>
        private string _targetFolder;
        /// <summary>
        /// Last FTP status seen by the most recent operation. Operations reset it to Undefined when
        /// they start.
        /// </summary>
        private FtpStatusCode _resultOfLastOperation;
        /// <summary>
        /// Remote folders already known to exist. When this is null, caching is off and
        /// CreateRemotePathIfNecessary checks the server on every upload.
        /// </summary>
        private HashSet<string> _directoriesThatExist;
        /// <summary>
        /// Copied into EnableSsl on every request. With FtpWebRequest this selects FTPS, where TLS
        /// is negotiated on the normal control connection.
        /// </summary>
        private bool _enableSsl;
        #endregion

        #region Constructor
        /// <summary>
        /// Convenience constructor that turns directory caching off by passing false for the cache
        /// flag.
        /// </summary>
        public FTPConnection(IPAddress ipAddress, int port, string username, string password, string targetFolderName, bool enableSsl)
            : this(ipAddress, port, username, password, targetFolderName, false, enableSsl)
        {
        }

        /// <summary>
        /// Class Constructor.
        /// This Sets up our FTP Connection with everything it needs to know.
        /// </summary>
        /// <param name="ipAddress">IP Address of the FTP Server</param>
        /// <param name="port">Port Number to establish the connection to</param>
        /// <param name="username">Username</param>
        /// <param name="password">Password</param>
        /// <param name="targetFolderName">Folder to work with</param>
        /// <param name="cacheDirectoriesOnTheRemoteHost">Whether or not to cache remote directories on the remote host</param>
        public FTPConnection(IPAddress ipAddress, int port, string username, string password, string targetFolderName, bool cacheDirectoriesOnTheRemoteHost, bool enableSsl)
        {
            // The constructor only stores its settings and does not contact the server. A wrong
            // host or wrong credentials show up at the first operation as a WebException.
            this._ipaddress = ipAddress;
            this._port = port;
            this._enableSsl = enableSsl;
            // The username and password are wrapped once and reused for every request.
            this._networkCredentials = new NetworkCredential(username, password);

            this._targetFolder = targetFolderName;

            // The cache set is created only when it is asked for. Shown code only ever adds
            // entries to it, so a folder that is later removed on the server stays cached for the
            // life of this instance.
            if (cacheDirectoriesOnTheRemoteHost)
            {
                this._directoriesThatExist = new HashSet<string>();
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Returns the Port this Server is connected on
        /// </summary>
        public int Port
        {
            get { return _port; }
        }

        /// <summary>
        /// Returns the IP Address of the Server
        /// </summary>
        public IPAddress IPAddress
        {
            get { return _ipaddress; }
        }

        /// <summary>
        /// Returns the Folder being operated on
        /// </summary>
        public string TargetFolder
        {
            get { return _targetFolder; }
        }

        /// <summary>
        /// Holds the FtpStatusCode from the last reply. It is Undefined when no reply arrived, for
        /// example after a connection failure or an InvalidOperationException.
        /// </summary>
        public FtpStatusCode ResultOfLastOperation
        {
            get { return this._resultOfLastOperation; }
            private set { this._resultOfLastOperation = value; }
        }

        /// <summary>
        /// Private accessor, so the credentials are never exposed outside the class.
        /// </summary>
        private NetworkCredential NetworkCredentials
        {
            get
            {
                return this._networkCredentials;
            }
        }

        public bool EnableSsl
        {
            get { return this._enableSsl; }
        }
        #endregion

        #region Public Functions

        #region User-Level Operations

        #region FTP Sending

        /// <summary>
        /// This function sends a file via FTP Unwardly to a remote server
        /// </summary>
        /// <param name="localFilenameAndFullPath">Name of file to send</param>
        /// <param name="remoteFilenameAndRelativePath">Name of file to send as</param>
        /// <returns>Whether or not the operation was successful</returns>
        public bool SendFileToServer(string localFilenameAndFullPath, string remoteFilenameAndRelativePath)
        {
            // Reset first, so a status left by an earlier operation cannot be mistaken for this
            // one's.
            this.ResultOfLastOperation = FtpStatusCode.Undefined;
            bool returnValue = false;

            FileInfo fileInfo = null;
            // Used only as the denominator of the progress percentage.
            int fileSizeInBytes = 0;

            try
            {
                fileInfo = new FileInfo(localFilenameAndFullPath);
                // Reading Length touches the disk. A missing file throws FileNotFoundException
                // here, and the catch below turns that into the 'does not exist' branch.
                fileSizeInBytes = (int)fileInfo.Length;
            }
            catch (ArgumentNullException ex)
            {
                NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                fileInfo = null;
            }
            catch (System.Security.SecurityException ex)
            {
                NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                fileInfo = null;
            }
            catch (ArgumentException ex)
            {
                NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                fileInfo = null;
            }
            catch (UnauthorizedAccessException ex)
            {
                NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                fileInfo = null;
            }
            catch (PathTooLongException ex)
            {
                NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                fileInfo = null;
            }
            catch (NotSupportedException ex)
            {
                NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                fileInfo = null;
            }
            catch (FileNotFoundException)
            {
                // Missing or unreadable files are not logged here. The else branch at the end logs
                // them together with the local path.
                fileInfo = null;
            }
            catch (IOException)
            {
                fileInfo = null;
            }

            // Exists is checked as well, because a FileInfo can be created for a path that has no
            // file.
            if (fileInfo != null && fileInfo.Exists)
            {
                // Runs before STOR so the remote folder part of the name is in place first. If it
                // returns false, nothing is uploaded and the method returns false.
                if (CreateRemotePathIfNecessary(remoteFilenameAndRelativePath))
                {
                    DateTime start1 = DateTime.Now;
                    // The folders come before the file name. For example, TargetFolder "out" and
                    // remote name "a\b.bin" give a URI path of /out/a/b.bin, because GenerateUri
                    // turns backslashes into slashes.
                    FtpWebRequest ftpStorRequest = (FtpWebRequest)WebRequest.Create(GenerateUri(TargetFolder + "/" + remoteFilenameAndRelativePath));
                    // KeepAlive lets FtpWebRequest reuse the logged-in control connection for
                    // later requests. UseBinary sends the bytes unchanged, with no line-ending
                    // conversion. A null Proxy skips any system proxy.
                    ftpStorRequest.KeepAlive = true;
                    ftpStorRequest.Method = WebRequestMethods.Ftp.UploadFile;
                    ftpStorRequest.UseBinary = true;
                    ftpStorRequest.Credentials = NetworkCredentials;
                    ftpStorRequest.Proxy = null;
                    ftpStorRequest.EnableSsl = _enableSsl;

                    FtpWebResponse ftpStorResponse = null;
                    Stream ftpStorStream = null;
                    try
                    {
                        // Connects, logs in and issues the upload command. A refused login or path
                        // arrives as a WebException in the outer catch.
                        ftpStorStream = ftpStorRequest.GetRequestStream();

                        #region Copy the file to the remote file

                        // Opened only after the data stream exists, so a failure to connect never
                        // leaves the local file open.
                        FileStream localFileStream = fileInfo.OpenRead();
                        int readBytes;
                        int totalWrittenBytes = 0;
                        byte[] buffer = new byte[ReadBufferSizeInBytes];
                        try
                        {
                            // Copies the file until Read returns 0. An empty file writes nothing
                            // and raises no progress event, but the remote file is still created.
                            readBytes = localFileStream.Read(buffer, 0, ReadBufferSizeInBytes);
                            while (readBytes != 0)
                            {
                                ftpStorStream.Write(buffer, 0, readBytes);
                                totalWrittenBytes += readBytes;

                                // With a 3,145,728-byte file and 1 MiB chunks, the percentages are
                                // 100×1048576/3145728 = 33, then 66, then 100.
                                this.OnProgressChanged((int)(100.0f * totalWrittenBytes / fileSizeInBytes));

                                readBytes = localFileStream.Read(buffer, 0, ReadBufferSizeInBytes);
                            }
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                        }
                        catch (DirectoryNotFoundException ex)
                        {
                            NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                        }
                        catch (ArgumentNullException ex)
                        {
                            NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                        }
                        catch (ArgumentOutOfRangeException ex)
                        {
                            NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                        }
                        catch (NotSupportedException ex)
                        {
                            NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                        }
                        catch (IOException ex)
                        {
                            NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                            // Only an I/O failure aborts the request. The other exceptions merely
                            // log, and the method then goes on to ask for the server's reply.
                            ftpStorRequest.Abort();
                        }
                        catch (ArgumentException ex)
                        {
                            NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                        }
                        catch (ObjectDisposedException ex)
                        {
                            NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                        }
                        finally
                        {
                            // The local file is released whether or not the copy succeeded. The
                            // request stream is closed later, in the outer finally.
                            if (localFileStream != null)
                            {
                                localFileStream.Close();
                                localFileStream.Dispose();
                            }
                            buffer = null;

                        }


                        #endregion
                    }
                    catch (WebException webException)
                    {
                        NetworkServiceConsole.LogToConsole(typeof(FTPConnection), webException.ToString());
                        // Response is null when no FTP reply was received, as with a connection
                        // failure, so the status is updated only when a reply exists.
                        FtpWebResponse response = (FtpWebResponse)webException.Response;
                        if (response != null)
                        {
                            ResultOfLastOperation = response.StatusCode;
                            response.Close();
                        }
                    }
                    finally
                    {
                        if (ftpStorStream != null)
                        {
                            // Closing the request stream ends the data transfer. This has to
                            // happen before GetResponse, which waits for the server's final reply.
                            ftpStorStream.Close();
                            ftpStorStream.Dispose();
                        }
                    }

                    // Prints the elapsed wall-clock time of the transfer to the console, apart
                    // from the NetworkServiceConsole log.
                    Console.WriteLine("Sending took: " + DateTime.Now.Subtract(start1).TotalMilliseconds.ToString() + " ms");
                    start1 = DateTime.Now;
                    try
                    {
                        // Collects the server's reply once the upload stream is closed. The upload
                        // counts as done only when this reply says so.
                        ftpStorResponse = (FtpWebResponse)ftpStorRequest.GetResponse();
                        ResultOfLastOperation = ftpStorResponse.StatusCode;
                        // ClosingData is reply 226, which means the transfer completed. It is the
                        // only status that makes this method return true.
                        if (ftpStorResponse.StatusCode == FtpStatusCode.ClosingData)
                        {
                            returnValue = true;
                        }
                        else
                        {
                            NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ftpStorResponse.StatusDescription);
                        }
                    }
                    catch (WebException webException)
                    {
                        NetworkServiceConsole.LogToConsole(typeof(FTPConnection), webException.ToString());
                        FtpWebResponse response = (FtpWebResponse)webException.Response;
                        if (response != null)
                        {
                            ResultOfLastOperation = response.StatusCode;
                            response.Close();
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        ResultOfLastOperation = FtpStatusCode.Undefined;
                        returnValue = false;
                    }
                    finally
                    {
                        if (ftpStorResponse != null)
                        {
                            ftpStorResponse.Close();
                        }
                    }

                    Console.WriteLine("Checking response took: " + DateTime.Now.Subtract(start1).TotalMilliseconds.ToString() + " ms");

                }
                else
                {
                    NetworkServiceConsole.LogToConsole(this, "Error FTPing File : Couldn't create folder structure?: " + remoteFilenameAndRelativePath);
                    returnValue = false;
                }
            }
            else
            {
                NetworkServiceConsole.LogToConsole(this, "Error FTPing File : File does not exist / or error getting file information: " + localFilenameAndFullPath);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// This function sends a file via FTP Unwardly to a remote server
        /// </summary>
        /// <param name="stream">Stream of the file to send (NOTE: This wouldn't need to be disposed, we'll not actually close the stream we just read from it)</param>
        /// <param name="remoteFilenameAndRelativePath">Name of file to send as</param>
        /// <returns>Whether or not the operation was successful</returns>
        public bool SendStreamToServer(Stream stream, string remoteFilenameAndRelativePath)
        {
            // Works like SendFileToServer, but the data comes from a caller's stream. Because no
            // length is known, no progress events are raised.
            this.ResultOfLastOperation = FtpStatusCode.Undefined;
            bool returnValue = false;

            // The remote folders are checked or created before the connection is opened, as for
            // file uploads.
            if (CreateRemotePathIfNecessary(remoteFilenameAndRelativePath))
            {
                FtpWebRequest ftpStorRequest = (FtpWebRequest)WebRequest.Create(GenerateUri(TargetFolder + "/" + remoteFilenameAndRelativePath));
                ftpStorRequest.KeepAlive = true;
                ftpStorRequest.Method = WebRequestMethods.Ftp.UploadFile;
                ftpStorRequest.UseBinary = true;
                ftpStorRequest.Credentials = NetworkCredentials;
                ftpStorRequest.EnableSsl = _enableSsl;
                ftpStorRequest.Proxy = null;

                FtpWebResponse ftpStorResponse = null;
                Stream ftpStorStream = null;
                try
                {
                    // Opens the upload data connection. A WebException from here skips the copy
                    // and is handled below.
                    ftpStorStream = ftpStorRequest.GetRequestStream();

                    #region Copy the file to the remote file

                    int readBytes;
                    int totalWrittenBytes = 0;
                    byte[] buffer = new byte[ReadBufferSizeInBytes];
                    try
                    {
                        // Reads from the stream's current position until Read returns 0. The
                        // stream is neither rewound nor closed, so the caller keeps ownership of
                        // it.
                        readBytes = stream.Read(buffer, 0, ReadBufferSizeInBytes);
                        while (readBytes != 0)
                        {
                            ftpStorStream.Write(buffer, 0, readBytes);
                            totalWrittenBytes += readBytes;

                            readBytes = stream.Read(buffer, 0, ReadBufferSizeInBytes);
                        }

                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                    }
                    catch (DirectoryNotFoundException ex)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                    }
                    catch (ArgumentNullException ex)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                    }
                    catch (ArgumentOutOfRangeException ex)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                    }
                    catch (NotSupportedException ex)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                    }
                    catch (IOException ex)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                        // As with file uploads, only an I/O error aborts the request before the
                        // reply is requested.
                        ftpStorRequest.Abort();
                    }
                    catch (ArgumentException ex)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                    }
                    catch (ObjectDisposedException ex)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                    }
                    // The chunk buffer is dropped right after the copy, while the reply step still
                    // runs.
                    buffer = null;

                    #endregion

                }
                catch (WebException webException)
                {
                    NetworkServiceConsole.LogToConsole(typeof(FTPConnection), webException.ToString());
                    FtpWebResponse response = (FtpWebResponse)webException.Response;
                    if (response != null)
                    {
                        ResultOfLastOperation = response.StatusCode;
                        response.Close();
                    }
                }
                finally
                {
                    // Closing the request stream finishes the transfer, so that the GetResponse
                    // call below gets the final status.
                    if (ftpStorStream != null)
                    {
                        ftpStorStream.Close();
                        ftpStorStream.Dispose();
                    }
                }

                try
                {
                    // Waits for the server's final reply once the upload stream is closed.
                    ftpStorResponse = (FtpWebResponse)ftpStorRequest.GetResponse();
                    ResultOfLastOperation = ftpStorResponse.StatusCode;
                    // Only reply 226, ClosingData, sets the result to true. Any other status is
                    // logged with the server's description.
                    if (ftpStorResponse.StatusCode == FtpStatusCode.ClosingData)
                    {
                        returnValue = true;
                    }
                    else
                    {
                        NetworkServiceConsole.LogToConsole(this, "Error FTPing stream: " + ftpStorResponse.StatusDescription);
                    }
                }
                catch (WebException webException)
                {
                    NetworkServiceConsole.LogToConsole(typeof(FTPConnection), webException.ToString());
                    FtpWebResponse response = (FtpWebResponse)webException.Response;
                    if (response != null)
                    {
                        ResultOfLastOperation = response.StatusCode;
                        response.Close();
                    }
                }
                catch (InvalidOperationException)
                {
                    ResultOfLastOperation = FtpStatusCode.Undefined;
                    returnValue = false;
                }
                finally
                {
                    if (ftpStorResponse != null)
                    {
                        ftpStorResponse.Close();
                    }
                }
            }
            else
            {
                NetworkServiceConsole.LogToConsole(this, "Error FTPing stream : Couldn't create folder structure?: " + remoteFilenameAndRelativePath);
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// A null buffer returns false without sending a request and without resetting
        /// ResultOfLastOperation.
        /// </summary>
        public bool SendBufferToServer(byte[] buffer, string remoteFilename)
        {
            return buffer != null && SendBufferToServer(buffer, buffer.Length, remoteFilename);
        }

        /// <summary>
        /// Sends the first length bytes of buffer as the named remote file. Unlike the other
        /// uploads, it does not create remote folders.
        /// </summary>
        public bool SendBufferToServer(byte[] buffer, int length, string remoteFilename)
        {
            bool returnValue = false;
            this.ResultOfLastOperation = FtpStatusCode.Undefined;

            // Assemble the path
            Uri uri = GenerateUri(TargetFolder + "/" + remoteFilename.TrimStart(new char[] { Path.DirectorySeparatorChar, '/' }));
            FtpWebRequest ftpStorRequest = (FtpWebRequest)WebRequest.Create(uri);
            ftpStorRequest.KeepAlive = true;
            ftpStorRequest.Method = WebRequestMethods.Ftp.UploadFile;
            ftpStorRequest.UseBinary = true;
            ftpStorRequest.Credentials = NetworkCredentials;
            ftpStorRequest.EnableSsl = _enableSsl;
            ftpStorRequest.Proxy = null;

            // Offset of the next byte to send. It also drives the progress percentage.
            int position = 0;



            FtpWebResponse ftpStorResponse = null;
            try
            {
                // Opens the upload data connection. A WebException from here goes to the outer
                // catch, and the request stream is never opened.
                Stream ftpStorStream = ftpStorRequest.GetRequestStream();
                try
                {
                    // Copy the local file to the request stream
                    try
                    {
                        int bytesToWriteAtAMoment = 0;

                        while (position < length)
                        {
                            // Writes in slices of at most 1 MiB. For length 2,621,440 the slices
                            // are 1048576, 1048576 and 524288, and the progress values are 40, 80
                            // and 100.
                            bytesToWriteAtAMoment = Math.Min(WriteBufferSizeInBytes, length - position);

                            ftpStorStream.Write(buffer, position, bytesToWriteAtAMoment);

                            position += bytesToWriteAtAMoment;


                            this.OnProgressChanged((int)(100.0f * position / length));
                        }
                        // Set once every slice has been written. A zero length skips the loop and
                        // reaches this line straight away.
                        returnValue = true;
                    }
                    catch (ArgumentNullException ex)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                    }
                    catch (ArgumentOutOfRangeException ex)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                    }
                    catch (ArgumentException ex)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                    }
                    catch (IOException ex)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                    }
                    catch (NotSupportedException ex)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                    }
                    catch (ObjectDisposedException ex)
                    {
                        NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ex.Message);
                    }
                }
                finally
                {
                    // Closing the stream in finally ends the transfer even after a write error, so
                    // GetResponse below can still read the server's reply.
                    ftpStorStream.Close();
                    ftpStorStream.Dispose();
                }

                // Reads the final reply. Its status is stored in ResultOfLastOperation, and a
                // status other than ClosingData is logged with the server's description.
                ftpStorResponse = (FtpWebResponse)ftpStorRequest.GetResponse();
                ResultOfLastOperation = ftpStorResponse.StatusCode;
                if (ftpStorResponse.StatusCode == FtpStatusCode.ClosingData)
                {
                    returnValue = true;
                }
                else
                {
                    NetworkServiceConsole.LogToConsole(this, "Error FTPing file: " + ftpStorResponse.StatusDescription);
                }
            }
            catch (WebException webException)
            {
                // Logs the remote name and the full URI before the exception, so a failed upload
                // can be traced to its target.
                NetworkServiceConsole.LogToConsole(typeof(FTPConnection), "Error sending buffer for: " + remoteFilename + " -> " + uri.ToString());
                NetworkServiceConsole.LogToConsole(typeof(FTPConnection), webException.ToString());
                returnValue = false;
                FtpWebResponse response = (FtpWebResponse)webException.Response;
                if (response != null)
                {
                    ResultOfLastOperation = response.StatusCode;
                }
            }
            catch (InvalidOperationException ex)
            {
                // An InvalidOperationException is logged the same way, and the status is reset to
                // Undefined.
                NetworkServiceConsole.LogToConsole(typeof(FTPConnection), "Error sending buffer for: " + remoteFilename + " -> " + uri.ToString());
                NetworkServiceConsole.LogToConsole(typeof(FTPConnection), ex.ToString());
                returnValue = false;
                ResultOfLastOperation = FtpStatusCode.Undefined;
            }
            finally
            {
                if (ftpStorResponse != null)
                {
                    ftpStorResponse.Close();
                }
            }
            return returnValue;
        }


        #endregion

        #region FTP Receiving

        /// <summary>
        /// This function retrieves a file from a remote server
        /// </summary>
        /// <param name="remoteFilename">File to download</param>
        /// <returns>The file contents, or null on failure</returns>
        public byte[] RetreiveFileFromServer(string remoteFilename)
        {
            // Stays null unless the download completes. Callers must therefore test for null
            // rather than for an empty array.
            byte[] returnValue = null;

            this.ResultOfLastOperation = FtpStatusCode.Undefined;

            // Leading separators are stripped as for buffer uploads. The request is built here but
            // is not sent until GetResponse below.
            FtpWebRequest ftpStorRequest = (FtpWebRequest)WebRequest.Create(GenerateUri(TargetFolder + "/" + remoteFilename.TrimStart(new char[] { Path.DirectorySeparatorChar, '/' })));
            ftpStorRequest.KeepAlive = true;
            ftpStorRequest.Method = WebRequestMethods.Ftp.DownloadFile;
            ftpStorRequest.UseBinary = true;
            ftpStorRequest.Credentials = NetworkCredentials;
            ftpStorRequest.EnableSsl = _enableSsl;
            ftpStorRequest.Proxy = null;

            // The size comes from a separate SIZE request. That request also overwrites
            // ResultOfLastOperation, so a failed size probe leaves its status behind.
            int fileSize = GetRemoteFileSize(remoteFilename);

            // A size of 0 or less returns null without sending the download. This covers both a
            // failed SIZE request (-1) and an empty remote file.
            if (fileSize > 0)
            {
                FtpWebResponse ftpStorResponse = null;

                try
                {
                    ftpStorResponse = (FtpWebResponse)ftpStorRequest.GetResponse();
                    ResultOfLastOperation = ftpStorResponse.StatusCode;
                    // Only reply 150, OpeningData, starts the read. Any other status leaves the
                    // result null.
                    if (ftpStorResponse.StatusCode == FtpStatusCode.OpeningData)
                    {
                        Stream streamToReadFrom = ftpStorResponse.GetResponseStream();
                        try
                        {
                            try
                            {
                                BinaryReader responseReader = new BinaryReader(streamToReadFrom);
                                // The array is sized exactly to the SIZE reply, and the loop fills
                                // it in chunks of up to 1 MiB.
                                returnValue = new byte[fileSize];

                                int readBytes = 0;
                                while (readBytes < fileSize)
                                {
                                    // Each read asks for the smaller of 1 MiB and the bytes still
                                    // missing. For 1,500,000 bytes the requests are 1048576 and
                                    // then 451424.
                                    int chunkBytes = responseReader.Read(returnValue, readBytes, Math.Min(ReadBufferSizeInBytes, fileSize - readBytes));
                                    if (chunkBytes == 0)
                                    {
                                        // A stream that ends before the promised length throws
                                        // EndOfStreamException. It derives from IOException, so
                                        // the IOException handler catches it and clears the result
                                        // to null.
                                        throw new EndOfStreamException();
                                    }
                                    readBytes += chunkBytes;

                                    this.OnProgressChanged((int)(100.0f * readBytes / fileSize));
                                }
                                // Closing the reader also closes the response stream beneath it.
                                // The finally below closes that stream again without harm.
                                responseReader.Close();
                            }
                            catch (ArgumentNullException ex)
                            {
                                NetworkServiceConsole.LogToConsole(this, "Error Reading From FTP Stream: " + ex.Message);
                            }
                            catch (IOException ex)
                            {
                                NetworkServiceConsole.LogToConsole(this, "Error Reading From FTP Stream: " + ex.Message);
                                returnValue = null;
                            }
                            catch (ObjectDisposedException ex)
                            {
                                NetworkServiceConsole.LogToConsole(this, "Error Reading From FTP Stream: " + ex.Message);
                            }
                            catch (ArgumentOutOfRangeException ex)
                            {
                                NetworkServiceConsole.LogToConsole(this, "Error Reading From FTP Stream: " + ex.Message);
                            }
                            catch (ArgumentException ex)
                            {
                                NetworkServiceConsole.LogToConsole(this, "Error Reading From FTP Stream: " + ex.Message);
                            }
                        }
                        finally
                        {
                            if (streamToReadFrom != null)
                            {
                                streamToReadFrom.Close();
                                streamToReadFrom.Dispose();
                            }
                        }
                    }
                }
                catch (WebException webException)
                {
                    // Keeps the server's status when there was a reply. The method still returns
                    // null.
                    FtpWebResponse response = (FtpWebResponse)webException.Response;
                    if (response != null)
                    {
                        ResultOfLastOperation = response.StatusCode;
                    }
                }
                catch (InvalidOperationException)
                {
                    ResultOfLastOperation = FtpStatusCode.Undefined;
                }
                finally
                {
                    if (ftpStorResponse != null)
                    {
                        ftpStorResponse.Close();
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// This function retrieves a file from a remote server
        /// </summary>
        /// <param name="remoteFilename">File to download</param>
        /// <param name="localFilename">File to write to</param>
        /// <returns>Success/Failure</returns>
        public bool RetrieveFileFromServer(string remoteFilename, string localFilename)
        {
            // Becomes true only after the full reported size has been written to the local file.
            bool returnValue = false;
            BinaryWriter responseWriter = null;
            FileStream localFileStream = null;

            // One 1 MiB buffer is reused for every chunk read from the server.
            byte[] buffer = new byte[ReadBufferSizeInBytes];

            try
            {
                // The local file is created, or truncated if it exists, before any network call.
                // It therefore exists even when the method returns false.
                localFileStream = File.Create(localFilename);
                responseWriter = new BinaryWriter(localFileStream);

                // Reset only after the local file opened. If File.Create throws, the previous
                // status is kept.
                this.ResultOfLastOperation = FtpStatusCode.Undefined;

                FtpWebRequest ftpStorRequest = (FtpWebRequest)WebRequest.Create(GenerateUri(TargetFolder + "/" + remoteFilename.TrimStart(new char[] { Path.DirectorySeparatorChar, '/' })));
                ftpStorRequest.KeepAlive = true;
                ftpStorRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                ftpStorRequest.UseBinary = true;
                ftpStorRequest.Credentials = NetworkCredentials;
                ftpStorRequest.EnableSsl = _enableSsl;
                ftpStorRequest.Proxy = null;

                // As in the array download, a size of 0 or less skips the transfer. This leaves an
                // empty local file and a false result.
                int fileSize = GetRemoteFileSize(remoteFilename);

                if (fileSize > 0)
                {
                    FtpWebResponse ftpStorResponse = null;

                    try
                    {
                        ftpStorResponse = (FtpWebResponse)ftpStorRequest.GetResponse();
                        ResultOfLastOperation = ftpStorResponse.StatusCode;
                        if (ftpStorResponse.StatusCode == FtpStatusCode.OpeningData)
                        {
                            Stream responseStream = ftpStorResponse.GetResponseStream();
                            try
                            {
                                try
                                {
                                    BinaryReader responseReader = new BinaryReader(responseStream);

                                    int totalReadBytes = 0;
                                    int bytesRead = 0;
                                    while (totalReadBytes < fileSize)
                                    {
                                        // Reads at most the buffer size or the remaining byte
                                        // count. The method never reads past the size the server
                                        // reported.
                                        bytesRead = responseReader.Read(buffer, 0, Math.Min(buffer.Length, fileSize - totalReadBytes));
                                        if (bytesRead == 0)
                                        {
                                            // A stream that ends early raises
                                            // EndOfStreamException, which the IOException handler
                                            // below catches, so returnValue stays false.
                                            throw new EndOfStreamException();
                                        }
                                        responseWriter.Write(buffer, 0, bytesRead);
                                        totalReadBytes += bytesRead;


                                        this.OnProgressChanged((int)(100.0f * totalReadBytes / fileSize));
                                    }
                                    responseReader.Close();

                                    // Reached only when the loop has written exactly fileSize
                                    // bytes to the local file.
                                    returnValue = true;
                                }
                                catch (ArgumentNullException ex)
                                {
                                    NetworkServiceConsole.LogToConsole(this, "Error Reading From FTP Stream: " + ex.Message);
                                }
                                catch (IOException ex)
                                {
                                    NetworkServiceConsole.LogToConsole(this, "Error Reading From FTP Stream: " + ex.Message);
                                }
                                catch (ObjectDisposedException ex)
                                {
                                    NetworkServiceConsole.LogToConsole(this, "Error Reading From FTP Stream: " + ex.Message);
                                }
                                catch (ArgumentOutOfRangeException ex)
                                {
                                    NetworkServiceConsole.LogToConsole(this, "Error Reading From FTP Stream: " + ex.Message);
                                }
                                catch (ArgumentException ex)
                                {
                                    NetworkServiceConsole.LogToConsole(this, "Error Reading From FTP Stream: " + ex.Message);
                                }

                            }
                            finally
                            {
                                if (responseStream != null)
                                {
                                    responseStream.Close();
                                    responseStream.Dispose();
                                }
                            }
                        }
                    }
                    catch (WebException webException)
                    {
                        FtpWebResponse response = (FtpWebResponse)webException.Response;
                        if (response != null)
                        {
                            ResultOfLastOperation = response.StatusCode;
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        ResultOfLastOperation = FtpStatusCode.Undefined;
                    }
                    finally
                    {
                        if (ftpStorResponse != null)
                        {
                            ftpStorResponse.Close();
                        }
                    }
                }

            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (ArgumentNullException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (PathTooLongException)
            {
            }
            catch (DirectoryNotFoundException)
            {
            }
            catch (IOException)
            {
            }
            catch (NotSupportedException)
            {

            }
            finally
            {
                // The writer is closed first, which flushes it and closes the FileStream under it.
                // The second Close on the FileStream then does nothing.
                if (responseWriter != null)
                {
                    responseWriter.Close();
                }
                if (localFileStream != null)
                {
                    localFileStream.Close();
                }
            }
            return returnValue;
        }
        #endregion

        #region Directory Listing

        /// <summary>
        /// This function returns a directory listing of the current folder in use.
        /// </summary>
        /// <returns>Array of strings containing all the filenames in this directory</returns>
        public string[] GetDirectoryListing()
        {
            // Stays null on failure. It becomes an empty array when the server answered but listed
            // no names.
            string[] stringArrayOfFiles = null;

            this.ResultOfLastOperation = FtpStatusCode.Undefined;

            // The URI is the target folder itself, so the listing covers only TargetFolder and not
            // its subfolders.
            FtpWebRequest ftpListRequest = (FtpWebRequest)WebRequest.Create(GenerateUri(TargetFolder));
            ftpListRequest.KeepAlive = true;
            // ListDirectory sends NLST, which returns bare names one per line rather than detailed
            // LIST lines.
            ftpListRequest.Method = WebRequestMethods.Ftp.ListDirectory;
            ftpListRequest.UseBinary = true;
            ftpListRequest.Credentials = NetworkCredentials;
            ftpListRequest.EnableSsl = _enableSsl;
            ftpListRequest.Proxy = null;

            FtpWebResponse ftpListResponse = null;
            StreamReader reader = null;
            try
            {
                ftpListResponse = (FtpWebResponse)ftpListRequest.GetResponse();
                ResultOfLastOperation = ftpListResponse.StatusCode;
                // Only reply 150, OpeningData, is read. Any other status leaves the result null.
                if (ftpListResponse.StatusCode == FtpStatusCode.OpeningData)
                {
                    string directoryLine = string.Empty;

                    try
                    {
                        reader = new StreamReader(ftpListResponse.GetResponseStream());
                        #region Retrieve Directory Listing - NLST will use ResponseStream too, so we can stick with this
                        // The whole listing is read as one string before it is split into lines.
                        directoryLine = reader.ReadToEnd();
                        #endregion
                    }
                    catch (ArgumentNullException)
                    {
                        directoryLine = null;
                    }
                    catch (ArgumentException)
                    {
                        directoryLine = null;
                    }
                    catch (InvalidOperationException)
                    {
                        directoryLine = null;
                    }
                    catch (OutOfMemoryException)
                    {
                        directoryLine = null;
                    }
                    catch (IOException)
                    {
                        directoryLine = null;
                    }

                    if (!string.IsNullOrEmpty(directoryLine))
                    {
                        #region Put Directory Listing in Array

                        // Both CR and LF are split on and empty entries are dropped, so
                        // "a.txt\r\nb.txt\r\n" yields two entries.
                        string[] results = directoryLine.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                        stringArrayOfFiles = new string[results.Length];

                        // Now we've got the directory listing in an array of strings
                        // The strings are filenames with leading path information
                        // Therefore, we're going to search through the strings and find
                        // the filename, caret it off, and halt the remainder of the stuff after into the array again
                        int itemIndex = 0;
                        foreach (string result in results)
                        {
                            // GetFileName keeps only the part after the last separator. For
                            // example, "out/a.txt" becomes "a.txt", which DeleteFiles can then
                            // pass back beneath TargetFolder.
                            stringArrayOfFiles[itemIndex++] = Path.GetFileName(result);
                        }

                        #endregion
                    }
                    else
                    {
                        // No files, but we were able to connect
                        stringArrayOfFiles = new string[0];
                    }
                }
            }
            catch (WebException webException)
            {
                // Records the server's status on a refused listing. The method still returns null.
                FtpWebResponse response = (FtpWebResponse)webException.Response;
                if (response != null)
                {
                    ResultOfLastOperation = response.StatusCode;
                }
            }
            catch (InvalidOperationException)
            {
                stringArrayOfFiles = null;
            }
            finally
            {
                // The reader is closed before the response, so the listing's data stream is
                // released before the control reply is closed.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (ftpListResponse != null)
                {
                    ftpListResponse.Close();
                }
            }
            return stringArrayOfFiles;
        }
        #endregion

        #region Deleting Files

        /// <summary>
        /// Wraps a single name in a one-element array, so it shares DeleteFiles' status handling.
        /// </summary>
        public bool DeleteFile(string fileToDelete)
        {
            return this.DeleteFiles(new string[] { fileToDelete });
        }

        /// <summary>
        /// This function deletes an array of files from a remote server
        /// </summary>
        /// <param name="filesToDelete">Array of strings to delete from remote host</param>
        /// <returns>Whether or not the deletion was successful (All files)</returns>
        public bool DeleteFiles(string[] filesToDelete)
        {
            this.ResultOfLastOperation = FtpStatusCode.Undefined;

            // A null array sends nothing and returns true. An empty array does the same.
            if (filesToDelete != null)
            {
                // Files are deleted one at a time in array order. The first failure returns false,
                // and files deleted before it stay deleted.
                foreach (string fileToDelete in filesToDelete)
                {
                    // Each name is used as given beneath TargetFolder, with no trimming of leading
                    // separators.
                    FtpWebRequest ftpStorRequest = (FtpWebRequest)WebRequest.Create(GenerateUri(TargetFolder + "/" + fileToDelete));
                    ftpStorRequest.KeepAlive = true;
                    ftpStorRequest.Method = WebRequestMethods.Ftp.DeleteFile;
                    ftpStorRequest.Credentials = NetworkCredentials;
                    ftpStorRequest.EnableSsl = _enableSsl;
                    ftpStorRequest.Proxy = null;

                    FtpWebResponse ftpStorResponse = null;
                    try
                    {
                        ftpStorResponse = (FtpWebResponse)ftpStorRequest.GetResponse();
                        ResultOfLastOperation = ftpStorResponse.StatusCode;

                        // Reply 250, FileActionOK, is the only status that lets the loop go on to
                        // the next file.
                        if (ftpStorResponse.StatusCode != FtpStatusCode.FileActionOK)
                        {
                            ftpStorResponse.Close();
                            return false;
                        }
                    }
                    catch (WebException webException)
                    {
                        FtpWebResponse response = (FtpWebResponse)webException.Response;
                        if (response != null)
                        {
                            ResultOfLastOperation = response.StatusCode;
                        }
                        // On a WebException, the server's status, when there is one, stays in
                        // ResultOfLastOperation for the caller.
                        return false;
                    }
                    catch (InvalidOperationException)
                    {
                        ResultOfLastOperation = FtpStatusCode.Undefined;
                        return false;
                    }
                    finally
                    {
                        if (ftpStorResponse != null)
                        {
                            ftpStorResponse.Close();
                        }
                    }
                }
            }
            // Reached only when every requested deletion returned FileActionOK.
            return true;
        }
        #endregion

        #region Flush Directory
        /// <summary>
        /// This function performs several operations to flush the directory of server side files
        /// </summary>
        public bool FlushDirectory()
        {
            // Only Do the operation if we got a successful directory listing
            string[] directoryListing = this.GetDirectoryListing();
            // Deletes the names from one NLST listing of TargetFolder. A failed listing returns
            // false without deleting anything, and an empty folder returns true.
            return directoryListing != null && this.DeleteFiles(directoryListing);
        }
        #endregion
        #endregion


        #region Static Helper Functions
        /// <summary>
        /// Picks the SSL or the non-SSL constant set. The three out values always come from the
        /// same set.
        /// </summary>
        public static void GetCredentials(bool enableSsl, out string userName, out string password, out int port)
        {
            if (enableSsl)
            {
                userName = SecureRemoteUserName;
                password = SecureRemotePassword;
                port = SecureRemotePortNumber;
            }
            else
            {
                userName = RemoteUserName;
                password = RemotePassword;
                port = RemotePortNumber;
            }
        }

        #endregion

        #region System-Level Operations

        #region High Level Helper Functions
        /// <summary>
        /// Makes sure every folder in the remote path exists under TargetFolder. It returns true
        /// when they already exist or were created, and false on a creation failure or a listing
        /// failure other than a missing parent folder.
        /// </summary>
        private bool CreateRemotePathIfNecessary(string remoteFilenameAndRelativePath)
        {
            // Checks the folder part of a remote name against the server and creates any missing
            // folders one level at a time.
            FtpWebResponse ftpStorResponse = null;

            // If we are caching remote directories, check our cache now
            string directoryName = Path.GetDirectoryName(remoteFilenameAndRelativePath);
            // A cache hit skips every network call. The key is the directory part exactly as
            // Path.GetDirectoryName returns it.
            if (this._directoriesThatExist != null && this._directoriesThatExist.Contains(directoryName))
            {
                return true;
            }

            // Ok we didn't have anything in the cache - we should check the directory structure on the remote host
            string[] directories = directoryName.Split(new char[] { Path.DirectorySeparatorChar, '/' }, StringSplitOptions.RemoveEmptyEntries);
            // A bare name such as "c.txt" has no folder part, so there is nothing to create and
            // the method succeeds without contacting the server.
            if (directories.Length == 0)
            {
                // Just do nothing, we don't have any folders to work with
                return true;
            }

            // Otherwise we have a directory structure
            string lastDirectory = directories[directories.Length - 1];

            // Check if the directory exists (ignore anything below this, we might not have permissions that deep)
            string prefixFolder = Path.GetDirectoryName(directoryName);

            // Lists the parent of the deepest folder. For "a/b/c.txt", directories is {"a","b"},
            // lastDirectory is "b", and TargetFolder/a is listed.
            FtpWebRequest ftpStorRequest = (FtpWebRequest)WebRequest.Create(GenerateUri(TargetFolder + "/" + prefixFolder));
            ftpStorRequest.KeepAlive = true;
            // ListDirectoryDetails sends LIST. Each entry's name ends the line after a space,
            // which is what the search string below relies on.
            ftpStorRequest.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
            ftpStorRequest.UseBinary = true;
            ftpStorRequest.Credentials = NetworkCredentials;
            ftpStorRequest.EnableSsl = _enableSsl;
            ftpStorRequest.Proxy = null;


            try
            {
                ftpStorResponse = (FtpWebResponse)ftpStorRequest.GetResponse();
                string result;
                // Read Response
                using (StreamReader sr = new StreamReader(ftpStorResponse.GetResponseStream()))
                {
                    // The entire detailed listing is read into one string so it can be searched
                    // with Contains.
                    result = sr.ReadToEnd();
                }

                // Just ship a string with a leading space and trailing line return in it for all the contained things
                string containsString = string.Format(" {0}\r\n", lastDirectory);

                // A completed listing that contains the directory means it already exists
                if (ftpStorResponse.StatusCode == FtpStatusCode.ClosingData && result.Contains(containsString))
                {
                    // The directory already exists
                    if (this._directoriesThatExist != null)
                    {
                        // Caches the directory part under the same key the lookup above uses, so
                        // the next upload to this folder skips the listing.
                        this._directoriesThatExist.Add(directoryName);
                    }
                    // The folder exists, so no MKD requests are sent.
                    return true;
                }
            }
            catch (WebException webException)
            {
                // The reply inside the exception, if any, decides whether to fall through to
                // folder creation.
                ftpStorResponse = (FtpWebResponse)webException.Response;
                // A 550 reply means the parent folder is missing too, so the whole chain is
                // created below. Any other listing failure is printed and returns false without
                // creating folders.
                if (ftpStorResponse == null || ftpStorResponse.StatusCode != FtpStatusCode.ActionNotTakenFileUnavailable)
                {
                    Console.WriteLine(webException.ToString());
                    return false;
                }
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException returns false before any folder is created.
                return false;
            }
            finally
            {
                if (ftpStorResponse != null)
                {
                    ftpStorResponse.Close();
                }
            }


            // We need to perform a brute force attempt to create all directories in the chain
            // Knowing this will fail for directories that already exist
            string path = string.Empty;
            // Builds each prefix in order and sends MKD for it. For {"a","b"} it creates /a, then
            // /a/b, so every parent exists before its child.
            foreach (string directory in directories)
            {
                // The path begins with a slash, so the URI for "a" is TargetFolder + "//a".
                path = path + "/" + directory;

                ftpStorRequest = (FtpWebRequest)WebRequest.Create(GenerateUri(TargetFolder + "/" + path));
                ftpStorRequest.KeepAlive = true;
                ftpStorRequest.Method = WebRequestMethods.Ftp.MakeDirectory;
                ftpStorRequest.UseBinary = true;
                ftpStorRequest.Credentials = NetworkCredentials;
                ftpStorRequest.EnableSsl = _enableSsl;
                ftpStorRequest.Proxy = null;

                try
                {
                    ftpStorResponse = (FtpWebResponse)ftpStorRequest.GetResponse();
                    // Only reply 257, PathnameCreated, counts as a fresh creation. Any other
                    // success status stops the chain and returns false.
                    if (ftpStorResponse.StatusCode != FtpStatusCode.PathnameCreated)
                    {
                        return false;
                    }

                    // The directory was created
                    // Add it to the list of directories that exist on the remote server
                    if (this._directoriesThatExist != null)
                    {
                        // Records each created prefix with backslashes, for example "\a" and then
                        // "\a\b".
                        this._directoriesThatExist.Add(path.Replace('/', '\\'));
                    }
                }
                catch (WebException webException)
                {
                    ftpStorResponse = (FtpWebResponse)webException.Response;
                    // A 550 reply is taken to mean the folder already exists, so the loop moves
                    // on. Any other failure, or no reply at all, returns false.
                    if (ftpStorResponse == null || ftpStorResponse.StatusCode != FtpStatusCode.ActionNotTakenFileUnavailable)
                    {
                        return false;
                    }
                }
                catch (InvalidOperationException)
                {
                    // Stops at the first InvalidOperationException. Folders created before it stay
                    // on the server.
                    return false;
                }
                finally
                {
                    if (ftpStorResponse != null)
                    {
                        ftpStorResponse.Close();
                    }
                }
            }
            // If we get here, the directory structure got created successfully
            return true;
        }


        /// <summary>
        /// Returns the remote file's length from a SIZE request, or -1 on failure. It stores the
        /// reply's status in ResultOfLastOperation.
        /// </summary>
        private int GetRemoteFileSize(string remoteFilename)
        {
            this.ResultOfLastOperation = FtpStatusCode.Undefined;

            FtpWebRequest ftpStorRequest = (FtpWebRequest)WebRequest.Create(GenerateUri(TargetFolder + "/" + remoteFilename.TrimStart(new char[] { Path.DirectorySeparatorChar, '/' })));
            ftpStorRequest.KeepAlive = true;
            ftpStorRequest.Method = WebRequestMethods.Ftp.GetFileSize;
            ftpStorRequest.UseBinary = true;
            ftpStorRequest.Credentials = NetworkCredentials;
            ftpStorRequest.EnableSsl = _enableSsl;
            ftpStorRequest.Proxy = null;

            FtpWebResponse ftpStorResponse = null;
            try
            {
                ftpStorResponse = (FtpWebResponse)ftpStorRequest.GetResponse();
                ResultOfLastOperation = ftpStorResponse.StatusCode;
                // ContentLength holds the size the server reported in reply to SIZE.
                return (int)ftpStorResponse.ContentLength;
            }
            catch (WebException webException)
            {
                // On a WebException the server's status is kept, and the method falls through to
                // the final return of -1.
                FtpWebResponse response = (FtpWebResponse)webException.Response;
                if (response != null)
                {
                    ResultOfLastOperation = response.StatusCode;
                }
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException also returns -1, leaving the status at Undefined.
                return -1;
            }
            finally
            {
                if (ftpStorResponse != null)
                {
                    ftpStorResponse.Close();
                }
            }
            // Reached only after a WebException. Both download methods treat -1 like an empty file
            // and skip the transfer.
            return -1;
        }
        #endregion


        #region Misc Helper Functions
        private Uri GenerateUri(string filenameAndFullPath)
        {
            return new Uri(Uri.UriSchemeFtp +
                Uri.SchemeDelimiter +
                IPAddress.ToString() +
                ':' +
                Port.ToString() +
                '/' +
                filenameAndFullPath.Replace('\\', '/'));
        }

        /// <summary>
        /// Raises ProgressChanged only when a handler is attached, passing this instance and the
        /// percentage computed by the caller.
        /// </summary>
        private void OnProgressChanged(int progress)
        {
            if (this.ProgressChanged != null)
            {
                this.ProgressChanged(this, progress);
            }
        }
        #endregion

        #endregion

        #endregion
    }
}
