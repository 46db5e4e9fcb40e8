using System;
using System.Security.Permissions;

namespace DomainObjects.CustomExceptions
{
    /// <summary>
    /// Custom exception class,that handles "School Corner" room closed exception
    /// </summary>
    public class RoomClosedException : ApplicationException
    {

        /// <summary>
        /// Deriving from ApplicationException means handlers catching ApplicationException also
        /// catch this.
        /// </summary>
        public RoomClosedException(string message) : base(message) { }

        /// <summary>
        /// Keeps the original failure as the inner exception.
        /// </summary>
        public RoomClosedException(string message, Exception innerException) : base(message, innerException) { }
    }
}
