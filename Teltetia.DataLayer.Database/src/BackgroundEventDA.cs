using System.Data.SqlServerCe;
using Teltetia.Framework.ExceptionManagement;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// The detail row of a background music schedule event. It has no columns of its own: its key is what the
    /// event's [ScheduleEventIdKey] and the [Zone_BackgroundEvent] link rows refer to.
    /// </summary>
    internal static class BackgroundEventDA
    {
        public static int Insert()
        {
            int primaryKey = 0;
            try
            {
                DatabaseManager dbManager = DatabaseFactory.GetDatabase(DatabaseName.Teltetia);
                using (SqlCeCommand sqlCmd = dbManager.CreateCommand("INSERT INTO [BackgroundEvent] DEFAULT VALUES"))
                {
                    primaryKey = dbManager.ExecuteInsert(sqlCmd);
                }
            }
            catch (SqlCeException ex)
            {
                ExceptionManager.LogException(ex);
                throw;
            }
            return primaryKey;
        }
    }
}
