using System;
using System.Data.SqlServerCe;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Data Security Exception.
    /// </summary>
    [Serializable]
    public class DataSecurityException : Exception
    {
        #region Constructors


        /// <summary>
        /// Initializes a new instance of the <see cref="DataSecurityException"/> class.
        /// </summary>
        public DataSecurityException()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSecurityException"/> class.
        /// </summary>
        /// <param name="message">Message.</param>
        public DataSecurityException(string message) : base(message)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSecurityException"/> class.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="exception">Expception.</param>
        public DataSecurityException(string message, Exception exception) : base(message, exception)
        {

        }

        #endregion Constructors

        #region Protected Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSecurityException"/> class.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected DataSecurityException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion Protected Constructors

        #region ISerializable Members

        /// <summary>
        /// When overridden in a derived class, sets the SerializationInfo with information about the exception.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Adds no fields of its own, so the base serialization is enough for the exception to
            // cross serialization boundaries.
            base.GetObjectData(info, context);
        }

        #endregion ISerializable Members
    }
}
