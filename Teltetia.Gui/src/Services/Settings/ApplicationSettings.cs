/*
 * Holds the serializable user settings as two groups, environment and log. A freshly constructed
 * ApplicationSettings has both groups null until LoadDefaults or deserialization fills them.
 */
using System;
namespace Teltetia.Gui.Services.Settings
{
  [Serializable]
  public class LogSettings
  {
    /// <summary>
    /// Defaults to ascending order; maxRecords starts at 0 and filter at null.
    /// </summary>
    private bool logViewerDefaultViewAscending = true;
    private uint maxRecords;
    private string filter;

    public bool LogViewerDefaultViewAscending
    {
      get { return logViewerDefaultViewAscending; }
      set { logViewerDefaultViewAscending = value; }
    }
    public uint MaxRecords
    {
      get { return maxRecords; }
      set { maxRecords = value; }
    }

    public string Filter
    {
      get { return filter; }
      set { filter = value; }
    }

    }

  [Serializable]
  public class ApplicationSettings
  {
    private EnvironmentSettings	mEnvironment;			 
    private LogSettings mLog;			 


    public EnvironmentSettings Environment
    {
      get { return mEnvironment; }
      set { mEnvironment = value; }
    }

    public LogSettings Log
    {
      get { return mLog; }
      set { mLog = value; }
    }

    public ApplicationSettings()
    { }

    /// <summary>
    /// Replaces both groups with fresh default instances, discarding any values held before.
    /// </summary>
    public void LoadDefaults()
    {
      mEnvironment = new EnvironmentSettings();
      mLog = new LogSettings();
    }
  }
}
