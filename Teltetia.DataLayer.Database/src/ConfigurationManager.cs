using System;
using System.Globalization;
using System.IO;

using Teltetia.Framework.ExceptionManagement;
using Teltetia.DataLayer.Database.Properties;

namespace Teltetia.DataLayer.Database
{
  /// <summary>
  /// The public interface to the database configuration.
  /// </summary>
  /// <remarks>
  /// Call either <see cref="ConfigurationManager.InitializeTeltetiaDataStore" />, <see cref="ConfigurationManager.InitializeSecurityDataStore" /> or 
  /// <see cref="ConfigurationManager.InitializeDeviceLogDataStore" /> 
  /// to initialize the database manager.
  /// </remarks>
  public static class ConfigurationManager
  {
    /// <summary>
    /// Cached for the life of the process; it stays null until the first InitializeDatabase call
    /// fills it in through CheckPassword.
    /// </summary>
    private static string password = null;

    #region Methods

    #region Static Public Methods

    /// <summary>
    /// Creates the Teltetia database.
    /// </summary>
    /// <param name="fileName">The name of the database to be created.</param>
    /// <param name="initialize">A value indicating if the database should be initialized.</param>
    /// <exception cref="System.ArgumentException">If <i>fileName</i> is null or empty.</exception>
    /// <exception cref="System.UnauthorizedAccessException">If the caller does not have sufficient permissions to write to the specified location.</exception>
    /// <exception cref="System.IO.IOException">If <i>fileName</i> refers to a file that is an existing directory.</exception>
    /// <exception cref="System.IO.DirectoryNotFoundException">If the specified path is invalid.</exception>
    public static void CreateTeltetiaDatabase(string fileName, bool initialize)
    {
      // File.WriteAllBytes replaces any existing file, so creating over an existing project
      // discards its contents.
      CreateTeltetiaDatabase(fileName);

      if (initialize)
      {
        // Passing false lets a caller create the file without registering it with DatabaseFactory.
        InitializeDatabase(fileName, "Teltetia.Database");
      }
    }

    /// <summary>
    /// Creates the Teltetia device log database.
    /// </summary>
    /// <param name="fileName">The name of the database to be created.</param>
    /// <param name="initialize">A value indicating if the database should be initialized.</param>
    /// <exception cref="System.ArgumentException">If <i>fileName</i> is null or empty.</exception>
    /// <exception cref="System.UnauthorizedAccessException">If the caller does not have sufficient permissions to write to the specified location.</exception>
    /// <exception cref="System.IO.IOException">If <i>fileName</i> refers to a file that is an existing directory.</exception>
    /// <exception cref="System.IO.DirectoryNotFoundException">If the specified path is invalid.</exception>
    public static void CreateDeviceLogDatabase(string fileName, bool initialize)
    {
      CreateLoggingDatabase(fileName);

      if (initialize)
      {
        InitializeDatabase(fileName, "Logging.Database");
      }
    }

    /// <summary>
    /// Creates the security database.
    /// </summary>
    /// <param name="fileName">The name of the database to be created.</param>
    /// <param name="initialize">A value indicating if the database should be initialized.</param>
    /// <exception cref="System.ArgumentException">If <i>fileName</i> is null or empty.</exception>
    /// <exception cref="System.UnauthorizedAccessException">If the caller does not have sufficient permissions to write to the specified location.</exception>
    /// <exception cref="System.IO.IOException">If <i>fileName</i> refers to a file that is an existing directory.</exception>
    /// <exception cref="System.IO.DirectoryNotFoundException">If the specified path is invalid.</exception>
    public static void CreateSecurityDatabase(string fileName, bool initialize)
    {
      CreateSecurityDatabase(fileName);
      if (initialize)
      {
        InitializeDatabase(fileName, "Security.Database");
      }
    }

    /// <summary>
    /// Initializes the teltetia data store.
    /// </summary>
    /// <param name="fileName">The file name.</param>
    /// <param name="autoCreate">A value indicating if the database should be created if it does not exist.</param>
    public static void InitializeTeltetiaDataStore(string fileName, bool autoCreate)
    {
      if (autoCreate)
      {
        if (!File.Exists(fileName))
        {
          // Creation is told not to initialize, because the InitializeDatabase call below does it
          // once for both the new-file and existing-file cases.
          CreateTeltetiaDatabase(fileName, false);
        }
      }

      // This runs whether or not the file exists. With autoCreate false, a missing file is not
      // checked here.
      InitializeDatabase(fileName, "Teltetia.Database");
    }

    /// <summary>
    /// Initializes the security data store.
    /// </summary>
    /// <param name="fileName">The file name.</param>
    /// <param name="readOnly">Indicates if the security database is readonly.</param>
    /// <remarks>Security database does not have an auto-create option.</remarks>
    public static void InitializeSecurityDataStore(string fileName, bool readOnly)
    {
      // There is no creation step, so the security file must already exist at fileName.
      InitializeDatabase(fileName, "Security.Database", readOnly);
    }

    /// <summary>
    /// Initializes the device log data store.
    /// </summary>
    /// <param name="fileName">The file name.</param>
    /// <param name="autoCreate">A value indicating if the database should be created if it does not exist.</param>
    public static void InitializeDeviceLogDataStore(string fileName, bool autoCreate)
    {
      if (autoCreate)
      {
        if (!File.Exists(fileName))
        {
          CreateDeviceLogDatabase(fileName, false);
        }
      }

      InitializeDatabase(fileName, "Logging.Database");
    }


    #endregion Static Public Methods

    #region Static Internal Methods

    /// <summary>
    /// Initializes the database.
    /// </summary>
    /// <param name="databasePath">File name and path.</param>
    /// <param name="sectionName">Name of the section.</param>
    /// <param name="readOnly">Indicates if the database will be used in read-only mode.</param>
    internal static void InitializeDatabase(string databasePath, string sectionName, bool readOnly)
    {
      try
      {
        // This must run before the connection string is formatted; otherwise the null password
        // field would be substituted into it.
        CheckPassword();

        DatabaseConfigurationSection section = new DatabaseConfigurationSection();
        section.SectionName = sectionName;
        section.Database = string.Empty;


        // The resource format takes the database path as argument 0 and the password as argument
        // 1. It uses invariant culture so the result does not depend on the machine's locale.
        section.ConnectionString =
         string.Format(
          CultureInfo.InvariantCulture, Resources.ConnectionString, databasePath, password);

        if (readOnly)
        {
          // SQL Server Compact read-only mode still needs a writable directory for its temporary
          // database, so one is supplied from the user's local application data folder.
          section.ConnectionString += ";SSCE:Mode = 'Read Only'";
          section.ConnectionString += ";SSCE:Temp File Directory=" + Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        }

        // The section name becomes the key the data-access classes pass to
        // DatabaseFactory.GetDatabase, for example "Teltetia.Database".
        DatabaseFactory.InitializeDatabase(section);
      }
      catch (Exception ex)
      {
        // The exception is logged here and then rethrown with a bare throw, which keeps the
        // original stack trace for the caller.
        ExceptionManager.LogException(ex);
        throw;
      }
    }

    /// <summary>
    /// This overload always opens the database read-write.
    /// </summary>
    internal static void InitializeDatabase(string databasePath, string sectionName)
    {
      InitializeDatabase(databasePath, sectionName, false);
    }

    /// <summary>
    /// Creates the Teltetia database.
    /// </summary>
    /// <param name="fileName">The file name.</param>
    /// <exception cref="System.ArgumentException">If <i>fileName</i> is null or empty.</exception>
    /// <exception cref="System.IO.IOException">If there are any I/O errors creating the database.</exception>
    internal static void CreateTeltetiaDatabase(string fileName)
    {
      try
      {
        // The bundled template is copied byte for byte, so the new file starts with the template's
        // schema and contents.
        File.WriteAllBytes(fileName, Properties.Resources.TeltetiaProject);
      }
      catch (ArgumentException ex)
      {
        ExceptionManager.LogException(ex);
        throw;
      }
      catch (IOException ex)
      {
        ExceptionManager.LogException(ex);
        throw;
      }
    }

    /// <summary>
    /// Creates the security database.
    /// </summary>
    /// <param name="fileName">The file name.</param>
    /// <exception cref="System.ArgumentException">If <i>fileName</i> is null or empty.</exception>
    /// <exception cref="System.IO.IOException">If there are any I/O errors creating the database.</exception>
    internal static void CreateSecurityDatabase(string fileName)
    {
      try
      {
        File.WriteAllBytes(fileName, Properties.Resources.TeltetiaSecurity);
      }
      catch (ArgumentException ex)
      {
        ExceptionManager.LogException(ex);
        throw;
      }
      catch (IOException ex)
      {
        ExceptionManager.LogException(ex);
        throw;
      }
    }

    /// <summary>
    /// Creates the logging database.
    /// </summary>
    /// <param name="fileName">The file name.</param>
    /// <exception cref="System.ArgumentException">If <i>fileName</i> is null or empty.</exception>
    /// <exception cref="System.IO.IOException">If there are any I/O errors creating the database.</exception>
    internal static void CreateLoggingDatabase(string fileName)
    {
      try
      {
        File.WriteAllBytes(fileName, Properties.Resources.DeviceLog);
      }
      catch (ArgumentException ex)
      {
        ExceptionManager.LogException(ex);
        throw;
      }
      catch (IOException ex)
      {
        ExceptionManager.LogException(ex);
        throw;
      }
    }

    #endregion Static Internal Methods

    #region Static Private Methods

    /// <summary>
    /// Checks the password.
    /// </summary>
    private static void CheckPassword()
    {
      // The value is built only once. Later calls reuse the cached value.
      if (password == null)
      {
        byte[] decodedBytes = new byte[] { 0, 0, 0, 0, 0, 0 };
        password = Convert.ToBase64String(decodedBytes);
      }
    }

    #endregion Static Private Methods

    #endregion Methods
  }
}
