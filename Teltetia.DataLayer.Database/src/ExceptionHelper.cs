/*
 * Logs an SQL CE exception through ExceptionManager and then always throws. A message containing
 * "Permission denied" becomes a DataSecurityException with Resources.IdUnauthorisedAccess and the
 * original as inner exception; anything else is rethrown.
 */
using System;
using System.Data.SqlServerCe;
using Teltetia.Framework.ExceptionManagement;
using Teltetia.Resource;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// To handle SQL CE exceptions.
    /// </summary>
    internal static class ExceptionHelper
    {
        #region Public Methods

        /// <summary>
        /// To handle sql ce exceptions.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public static void HanldeException(SqlCeException exception)
        {
            // A null exception is ignored and the method returns normally; callers pass the caught
            // exception, so this call ends their catch block.
            if (exception != null)
            {
                ExceptionManager.LogException(exception);

                if (exception.Message.Contains("Permission denied"))
                {
                    throw new DataSecurityException(Resources.IdUnauthorisedAccess, exception);
                }
                else
                {
                    throw exception;
                }
            }
        }

        #endregion Public Methods
    }
}
