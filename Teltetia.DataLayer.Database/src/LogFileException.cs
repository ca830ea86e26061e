/*
 * Exception for logging-database errors that records, as read-only flags, which kind of SQL Server
 * Compact failure occurred. The constructor taking a SqlCeException sets exactly one flag from its
 * NativeError; every other constructor leaves all four flags false. GetObjectData adds the flags
 * to the serialized data under their property names.
 */
using System;
using System.Data.SqlServerCe;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Teltetia.DataLayer.Database
{
    [Serializable]
    public class LogFileException : Exception
    {
        private bool isCorrupt;
        private bool isDuplicateKey;
        private bool isFull;
        private bool isInvalidBufferSize;

        public bool IsFull
        {
            get { return isFull; }
        }


        public bool IsCorrupt
        {
            get { return isCorrupt; }
        }


        public bool IsDuplicateKey
        {
            get { return isDuplicateKey; }
        }


        public bool IsInvalidBufferSize
        {
            get { return isInvalidBufferSize; }
        }

        public LogFileException()
        { }

        public LogFileException( string message )
            : base( message )
        { }

        public LogFileException( string message, Exception exception )
            : base( message, exception )
        { }

        protected LogFileException( SerializationInfo info, StreamingContext context )
            : base( info, context )
        { }

        /// <summary>
        /// The SqlCeException becomes the inner exception with a fixed message. Each listed native
        /// error code sets its own flag, and any unlisted code is treated as corruption.
        /// </summary>
        public LogFileException( SqlCeException exception )
            : base( "Logging Database Error", exception )
        {
            switch ( exception.NativeError )
            {
                case 25016:
                    isDuplicateKey = true;
                    break;
                case 25104:
                    isFull = true;
                    break;
                case 25002:
                    isInvalidBufferSize = true;
                    break;
                default:
                    isCorrupt = true;
                    break;
            }
        }

        [SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        public override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            base.GetObjectData( info, context );
            info.AddValue( "IsDuplicateKey", isDuplicateKey );
            info.AddValue( "IsCorrupt", isCorrupt );
            info.AddValue( "IsFull", isFull );
            info.AddValue( "IsInvalidBufferSize", isInvalidBufferSize );
        }
    }
}
