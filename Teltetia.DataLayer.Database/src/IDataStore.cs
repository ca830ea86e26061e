/*
 * Declares the persistence contract: reading a database's version, loading and saving a whole
 * Universe at a path while raising progress events, and creating, filling and closing a log store.
 */
using System;
using Teltetia.Core;

namespace Teltetia.DataLayer.Database
{
    public interface IDataStore
    {
        string GetDatabaseVersion(string path);

        Universe Load(string path);

        void Save(string path, Universe universe);

        event EventHandler<OverallProgressChangedEventArgs> Loading;

        event EventHandler<OverallProgressChangedEventArgs> Saving;

        void CreateLog(string path);

        void FillLog(LogDataTable table, int worldId, string deviceType, int deviceId, int maxRecords);

        void CloseLog();
    }
}
