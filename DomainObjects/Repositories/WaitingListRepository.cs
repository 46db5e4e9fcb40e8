using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Linq;
using DomainObjects.Interfaces;
using DomainObjects.Helpers;

namespace DomainObjects.Repositories
{
    /// <summary>
    /// Repository class for tblWaitingList entity,responsible for all
    /// CRUD operations of tblWaitingList entity including special features
    /// </summary>
    public class WaitingListRepository : BaseRepository, IWaitingListRepository<tblWaitingList>
    {
       /// <summary>
       /// Retrieves all the waitings list for a specific room
       /// </summary>
       /// <param name="roomId">Room Id</param>
        /// <returns>Collection of tblWaitingList</returns>
        public IEnumerable<tblWaitingList> GetWaitingList(int roomId)
        {
            // Only entries with IsSelected false are returned. The query runs when the result is
            // enumerated, so each pass hits the database.
            IQueryable<tblWaitingList> waitings = virtualRoomDC.tblWaitingLists.Where(u=>u.RoomID ==roomId && u.IsSelected == false);
            return waitings;
        }
    }
}
