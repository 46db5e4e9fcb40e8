/*
 * ApplicationException subtype that RoomValidator throws when a room name is already taken; both
 * constructors just pass their arguments to the base.
 */
using System;

namespace DomainObjects.CustomExceptions
{
    public class DuplicateNameException : ApplicationException
    {
        public DuplicateNameException(String message) : base(message) {}

        public DuplicateNameException(String message, Exception innerException) : base(message, innerException) {}
    }
}
