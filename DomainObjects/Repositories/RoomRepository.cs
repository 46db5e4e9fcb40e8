/*
 * Room queries built on the data context inherited from BaseRepository; each method returns a
 * query that has not run yet, so the database is read only when the caller enumerates it.
 */
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Linq;
using DomainObjects.Interfaces;
using DomainObjects.Helpers;
using DomainObjects.CustomAttributes;

namespace DomainObjects.Repositories
{
    /// <summary>
    /// Repository class for tblRoom entity,responsible for all
    /// CRUD operations of tblRoom entity including special features
    /// </summary>
    public class RoomRepository : BaseRepository, IRoomRepository<tblRoom>
    {

        /// <summary>
        /// Tags the method with a TimeInSeconds of 10; the attribute itself only stores that
        /// number.
        /// </summary>
        [CacheAttribute(10)]
        public IEnumerable<tblRoom> GetByCourse(tblCourse course)
        {
            // Only course.CourseID is used, so course 7 yields the rooms whose CourseID is 7.
            IQueryable<tblRoom> rooms = virtualRoomDC.tblRooms.Where(r => r.CourseID == course.CourseID);
            return rooms;
        }
        [CacheAttribute(10)]
        public IEnumerable<tblRoom> GetAllRooms()
        { 
                    var rooms = from r in virtualRoomDC.tblRooms
                                 select r;
            return rooms;
        }
    }
}
