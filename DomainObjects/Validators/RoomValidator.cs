/*
 * Checks a room before saving. Its name must be non-empty and must not match any room already
 * stored, which a database query confirms; each failure throws an exception rather than returning
 * false.
 */
using DomainObjects.CustomExceptions;
using DomainObjects.Interfaces;
using DomainObjects.Repositories;
using System;
using System.Linq;

namespace DomainObjects.Validators
{
    public class RoomValidator : IValidator
    {

        public bool Validate<T>(T item)
        {
            tblRoom room = item as tblRoom;

            if (string.IsNullOrEmpty(room.Name)) 
                throw new ArgumentNullException("Name cannot be null or empty!");

            IRoomRepository<tblRoom> rr = new RoomRepository();
            // Count() sends this query to the database, so the name check runs there.
            var rooms = 
                from s in rr.GetAll<tblRoom>()
                where s.Name.Equals(room.Name)
                select s;
            if (rooms.Count() > 0)
                throw new DuplicateNameException("Room names should be unique");

            return true;
        }
    }
}
