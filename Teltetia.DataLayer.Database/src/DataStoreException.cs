using System;
using System.Runtime.Serialization;
using System.Globalization;

using Teltetia.Resource;

namespace Teltetia.DataLayer.Database
{
	/// <summary>
	/// Serializable, with the protected serialization constructor below, so the exception can be
	/// serialized and rebuilt.
	/// </summary>
	[Serializable()]
	public class DataStoreException : Exception
	{
        /// <summary>
        /// This exception has no specific information.
        /// </summary> 
        public DataStoreException() : base() { }

        /// <summary>
        /// The exception is instantiated with a specific message. 
        /// </summary> 
        public DataStoreException(string message) : base(message) { }

        /// <summary>
        /// An error occurred while attempting to do an invalid copy operation of the Identifier class
        /// </summary> 
        public DataStoreException(string sourceName, string targetName) : base(
            string.Format(CultureInfo.CurrentCulture, Resources.IdInvalidCopyTargetMessage, targetName, sourceName)) { }

        /// <summary>
        /// The exception is instantiated with a specific message, and a reference to the inner exception that is the cause of this exception. 
        /// </summary> 
        public DataStoreException(string message, Exception inner) : base(message, inner) { }

        /// <summary> For exceptions to implement ISerializable, it needs to completely satisfy the following constructor.
        /// The System.Runtime.Serialization.SerializationInfo that holds the serialized object data about the exception being thrown. 
        /// </summary> 
        /// <summary>
        /// The System.Runtime.Serialization.StreamingContext that contains contextual
        /// information about the source or destination.
        /// </summary> 
        protected DataStoreException(SerializationInfo info, StreamingContext context) : base(info, context) { }

    } // class
}
