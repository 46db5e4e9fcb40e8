/*
 * Adds course-based and all-room lookups to IBaseRepository, with T restricted to tblRoom.
 */
using System.Collections.Generic;

namespace DomainObjects.Interfaces
{
    public interface IRoomRepository<T> : IBaseRepository where T : tblRoom
    {
        IEnumerable<T> GetByCourse(tblCourse course);
        IEnumerable<T> GetAllRooms();
    }
}
