using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Linq;
using DomainObjects.Interfaces;
using DomainObjects.Helpers;
using DomainObjects.CustomExceptions;
using DomainObjects.Validators;

namespace DomainObjects.Repositories
{
    /// <summary>
    /// Generic Base Repository that works against LINQ to SQL DataAccess layer
    /// It performs all CRUD operations against QC database
    /// </summary>
    public class BaseRepository : IBaseRepository
    {
        /// <summary>
        /// Persistence object of VirtualRoomDataContext(LINQ to SQL DataContext object derived from DataContext)
        /// This instance will acts as cache for all the School Corner entities throughout the life of the request
        /// </summary>
        protected VirtualRoomDataContext virtualRoomDC = null;
        /// <summary>
        /// Each repository gets its own data context. Changes queued through one instance are
        /// submitted only by that instance's PersistAll.
        /// </summary>
        public BaseRepository()
        {
            virtualRoomDC = new VirtualRoomDataContext();
        }

        /// <summary>
        /// Retrieves all the entities that matches the Entity Type
        /// For ex: For tblRoom Type it will return all the rooms
        /// </summary>
        /// <typeparam name="T">Entity Type(for ex: tblRoom,tblCourse)</typeparam>
        /// <returns>Entity List</returns>
        public Table<T> GetAll<T>() where T : class
        {
            Table<T> table = virtualRoomDC.GetTable<T>();
            return table;
        }

        /// <summary>
        /// Retrieves a single entity by its entity type and id
        /// </summary>
        /// <param name="id">Primary key Id</param>
        /// <returns>Entity</returns>
        public T GetById<T>(int id) where T : class
        {
            Table<T> table = virtualRoomDC.GetTable<T>();
            MetaModel model = table.Context.Mapping;
            ReadOnlyCollection<MetaDataMember> fields = model.GetMetaType(typeof(T)).DataMembers;

            // Single throws if the mapped type has no primary key or a composite key, so this
            // works only for entities with exactly one key column.
            string pk = fields.Single(m => m.IsPrimaryKey).Name;

            // AsEnumerable makes the reflection filter run in memory over every row, because it
            // can't be translated to SQL. The cast requires the key property to be an int.
            T t = table.AsEnumerable().SingleOrDefault(t1 =>
             (int)t1.GetType().GetProperty(pk).GetValue(t1, null) == id);

            return t;
        }


        /// <summary>
        /// Adds entity to the persistence
        /// </summary>
        /// <typeparam name="T">Entity Type</typeparam>
        /// <param name="item">Entity object</param>
        public void Add<T>(T item) where T : class
        {
            // An item that fails validation is left out without any error, and nothing reaches the
            // database until PersistAll.
            if (IsValidated(item))
            {
                Table<T> table = virtualRoomDC.GetTable<T>();
                table.InsertOnSubmit(item);
            }
        }


        /// <summary>
        /// This private method validates the entity by using appropriate validators
        /// The VirtualRoomValidators will get corrospoding validator class based
        /// on <typeparamref name="T"/>
        /// </summary>
        /// <typeparam name="T">Entity Type</typeparam>
        /// <param name="item">Entity object</param>
        /// <returns>true if validator exists,if no validators are found it returns true</returns>
        private bool IsValidated<T>(T item)
        {
            // Types with no registered validator are always accepted.
            IValidator validator = ValidatorHelper.GetValidator(typeof(T));
            if (validator == null)
                return true;
            return validator.Validate<T>(item);
        }


        /// <summary>
        /// Persists all object to the DB
        /// Submits the DataContext changes to the DB
        /// </summary>
        public void PersistAll()
        {
            virtualRoomDC.SubmitChanges();
        }

        /// <summary>
        /// Adds entity to then Persistence and persist it to the DB
        /// </summary>
        /// <typeparam name="T">Entity Type</typeparam>
        /// <param name="item">Entity object</param>
        public void AddAndPersistAll<T>(T item) where T : class
        {
            // PersistAll submits every pending change in this context, not only the item just
            // added.
            Add<T>(item);
            PersistAll();
        }
    }
}
