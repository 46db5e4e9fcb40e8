/*
 * Rejects adding a user to a room's waiting list by throwing DuplicateNameException when that user
 * already has an unselected entry for the same room.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DomainObjects.Interfaces;
using DomainObjects.CustomExceptions;
using DomainObjects.Helpers;
namespace DomainObjects.Validators
{
    public class WaitingListValidator : IValidator
    {
        public bool Validate<T>(T item)
        {
            //Parameter must be tblWaitingList

            tblWaitingList waitingList = item as tblWaitingList;
            
            IEnumerable<tblWaitingList> waitingLists = 
                (IEnumerable<tblWaitingList>)MethodInvoker.
                Invoke<SQLDataAccess>(typeof(tblWaitingList), "GetAll");
            // Selected entries are ignored, so a user already picked for room 5 can queue for it
            // again; this is the same match that DoesUserAlreadyInWaitingList uses.
            IEnumerable<tblWaitingList> col = waitingLists.Where(w => w.RoomID == waitingList.RoomID && 
                w.UserName == waitingList.UserName && !w.IsSelected);
            if (col.Count() > 0)
                throw new DuplicateNameException("You are already in the list!");

            return true;
        }
    }
}
