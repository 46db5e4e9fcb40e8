using System;
using System.Security.Permissions;
using DomainObjects.Interfaces;
namespace DomainObjects.CustomExceptions
{
    /// <summary>
    /// Custom exception class,that handles "School Corner" duplicate course exception
    /// </summary>
    public class DuplicateCourseException : DuplicateNameException
    {

        /// <summary>
        /// Derives from DuplicateNameException, so handlers for duplicate names also catch
        /// duplicate courses.
        /// </summary>
        public DuplicateCourseException(string message) : base(message) { }

    
        public DuplicateCourseException(string message, Exception innerException) : base(message, innerException) { }
    }
}
