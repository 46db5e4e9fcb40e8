/*
 * Adds to IBaseRepository a lookup of tblWaitingList rows for a given room id.
 */
using System.Collections.Generic;

namespace DomainObjects.Interfaces
{
    public interface IWaitingListRepository<T> : IBaseRepository
    {
        IEnumerable<tblWaitingList> GetWaitingList(int roomId);
    }
}
