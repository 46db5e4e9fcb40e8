/*
 * Repository contract with methods generic over any class type. GetAll returns a LINQ to SQL
 * Table, so queries built on it are translated to SQL.
 */
using System.Data.Linq;

namespace DomainObjects.Interfaces
{
    public interface IBaseRepository
    {
        T GetById<T>(int id) where T : class;
        void Add<T>(T item) where T : class;
        void PersistAll();
        void AddAndPersistAll<T>(T item) where T : class;
        Table<T> GetAll<T>() where T : class;
    }
}
