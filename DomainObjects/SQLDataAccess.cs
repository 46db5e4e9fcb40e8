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

namespace DomainObjects
{
    /// <summary>
    /// This class extends the DataAccess abstract methods 
    /// with specific the LINQ to SQL DAL logic 
    /// </summary>
    public class SQLDataAccess : DataAccess
    {
        public SQLDataAccess()
        {
            virtualRoomDC = new VirtualRoomDataContext();
        }

        public override bool DoesUserAlreadyInWaitingList(tblWaitingList wait)
        {
            // This returns true only for an entry that is not yet selected. SingleOrDefault throws
            // if the same user has more than one unselected entry for the room.
            tblWaitingList found = virtualRoomDC.tblWaitingLists
                .SingleOrDefault(w => w.UserName == wait.UserName && w.RoomID == wait.RoomID && w.IsSelected == false);
            if (found == null)
                return false;

            // The existing entry's id is copied into the argument so the caller can refer to the
            // stored row.
            wait.WaitingRoomID = found.WaitingRoomID;
            return true;
        }



        public override IEnumerable<tblWaitingList> GetWaitingQueue(int roomId,DateTime lastRefreshTime)
        {
            // The query is deferred and runs on enumeration against this context. Newest changes
            // come first, and only unselected entries modified at or before lastRefreshTime are
            // included.
            IOrderedQueryable<tblWaitingList> waitingQueue = virtualRoomDC.tblWaitingLists
                .Where(w => w.RoomID == roomId && w.IsSelected == false && w.DateModified <= lastRefreshTime)
                .OrderByDescending(w => w.DateModified);

            return waitingQueue;
        }

        public override void RemoveWaitingStudentByWaitingRoomId(int waitingRoomId)
        {
            // Single throws when no entry has this id. The delete is submitted at once together
            // with any other pending changes.
            tblWaitingList waiting = virtualRoomDC.tblWaitingLists.Where(w => w.WaitingRoomID == waitingRoomId).Single();
            virtualRoomDC.tblWaitingLists.DeleteOnSubmit(waiting);
            PersistAll();
        }

        public override tblUserInfo GetUserInfoByUserName(string username)
        {
            tblUserInfo userInfo = virtualRoomDC.tblUserInfos
               .SingleOrDefault(u => u.UserName == username);
            return userInfo;
        }

        public override void MarkStudentUnSelected(int waitingRoomId)
        {
            // Only active entries qualify. DateModified is reset so the entry sorts and filters by
            // this change in GetWaitingQueue.
            tblWaitingList student = this.GetAll<tblWaitingList>()
                .Where(w => w.WaitingRoomID == waitingRoomId &&
                w.Active).SingleOrDefault();
            student.IsSelected = false;
            student.DateModified = System.DateTime.Now;
            PersistAll();
        }

        public override void MarkStudentSelected(int waitingRoomId)
        {
           // Setting IsSelected drops the entry from GetWaitingQueue. DateModified records when
           // the selection happened.
           tblWaitingList student = virtualRoomDC.tblWaitingLists
                .Where(w => w.WaitingRoomID == waitingRoomId &&
                w.Active == true).SingleOrDefault();
           student.IsSelected = true;
           student.DateModified = System.DateTime.Now;
           PersistAll();

        }

        
        public override IEnumerable<tblRoom> GetRoomsByTutorUserName(string username)
        {
                    // Inactive rooms are excluded. The query is deferred and needs this context to
                    // still be alive when it is enumerated.
                    IQueryable<tblRoom> rooms = virtualRoomDC.tblRooms.Where(r => r.UserName == username && r.Active);
                    return rooms;
        }


        public override bool RemoveUserFromRoom(int waitingListId)
        {
            // Single throws if no session has this waiting-list id, so false is never returned.
            // Either true comes back or an exception is thrown.
            tblRoomSession userSession = virtualRoomDC.tblRoomSessions
                .Where(r => r.WaitingListID == waitingListId).Single();
            virtualRoomDC.tblRoomSessions.DeleteOnSubmit(userSession);
            virtualRoomDC.SubmitChanges();
            return true;
        }

        public override IEnumerable<tblSection> GetSections(int courseId)
        {
            // The query is deferred. Each enumeration queries the database again.
            IQueryable<tblSection> sections = virtualRoomDC
                .tblSections.Where(s => s.CourseID == courseId);
            return sections;
        }

        public override tblSection GetSection(string sectionNo, int courseId)
        {
            // Section numbers are unique only within a course, so both keys are needed. Null means
            // no match, and more than one match throws.
            tblSection section = virtualRoomDC.tblSections
                .SingleOrDefault(s => s.SectionNo == sectionNo && s.CourseID == courseId);
            return section;
        }

        /// <summary>
        /// Returns rooms by the course id
        /// </summary>
        /// <param name="courseId">Course Id</param>
        /// <returns>Collection of rooms</returns>
        public override IEnumerable<tblRoom> GetRoomsByCourseId(int courseId)
        {
            IQueryable<tblRoom> rooms = virtualRoomDC.tblRooms.Where(r => r.CourseID == courseId);
            return rooms;
        }

        /// <summary>
        /// Retrieves all the entities that matches the Entity Type
        /// For ex: For tblRoom Type it will return all the rooms
        /// </summary>
        /// <typeparam name="T">Entity Type(for ex: tblRoom,tblCourse)</typeparam>
        /// <returns>Entity List</returns>
        public override IEnumerable<T> GetAll<T>()
        {
            // The live table is returned, so every enumeration runs a new query through this
            // context.
            Table<T> table = virtualRoomDC.GetTable<T>();
            return table;
        }

        /// <summary>
        /// Retrieves a single entity by its entity type and id
        /// </summary>
        /// <param name="id">Primary key Id</param>
        /// <returns>Entity</returns>
        public override T GetById<T>(int id)
        {
            Table<T> table = virtualRoomDC.GetTable<T>();
            MetaModel model = table.Context.Mapping;
            ReadOnlyCollection<MetaDataMember> fields = model.GetMetaType(typeof(T)).DataMembers;

            // The key name comes from the LINQ to SQL mapping metadata. A type without exactly one
            // key column throws here.
            string pk = fields.Single(m => m.IsPrimaryKey).Name;

            // The filter runs in memory over every row, and the key property must be an int.
            T t = table.AsEnumerable().SingleOrDefault(t1 =>
             (int)t1.GetType().GetProperty(pk).GetValue(t1, null) == id);

            return t;
        }


        /// <summary>
        /// Adds entity to the persistence
        /// </summary>
        /// <typeparam name="T">Entity Type</typeparam>
        /// <param name="item">Entity object</param>
        public override void Add<T>(T item)
        {
            // An item that fails validation is skipped without error.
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
           IValidator validator = ValidatorHelper.GetValidator(typeof(T));
           if (validator == null)
               return true;
           return validator.Validate<T>(item);
        }


        /// <summary>
        /// Persists all object to the DB
        /// Submits the DataContext changes to the DB
        /// </summary>
        public override void PersistAll()
        {
            virtualRoomDC.SubmitChanges();
        }

        /// <summary>
        /// Adds entity to then Persistence and persist it to the DB
        /// </summary>
        /// <typeparam name="T">Entity Type</typeparam>
        /// <param name="item">Entity object</param>
        public override void AddAndPersistAll<T>(T item)
        {
            // All pending changes in the context are submitted, not only this item.
            Add<T>(item);
            PersistAll();
        }
    }
}
