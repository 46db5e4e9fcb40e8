using System;

namespace DomainObjects.CustomExceptions
{
    public class DuplicateCourseException : ApplicationException
    {
        public DuplicateCourseException(String message) : base(message) {}

        public DuplicateCourseException(String message, Exception innerException) : base(message, innerException) {}
    }
}
