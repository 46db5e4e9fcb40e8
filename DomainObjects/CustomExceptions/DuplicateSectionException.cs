/*
 * ApplicationException subtype with no behavior of its own; it only passes a message, and
 * optionally an inner exception, to its base.
 */
using System;

namespace DomainObjects.CustomExceptions
{
    public class DuplicateSectionException : ApplicationException
    {
        public DuplicateSectionException(String message) : base(message) {}

        public DuplicateSectionException(String message, Exception innerException) : base(message, innerException) {}
    }
}
