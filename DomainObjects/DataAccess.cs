using System;
using System.Collections.Generic;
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
    /// Abstract Class that Abstracts all the School VirtualRoom CRUD operations for specific DAL(ex:XML or SQL)
    /// </summary>
    public abstract class DataAccess
    {
        /// <summary>
        /// Persistence object of VirtualRoomDataContext(LINQ to SQL DataContext object derived from DataContext)
        /// This instance will acts as cache for all the School VirtualRoom entities throughout the life of the request
        /// </summary>
        protected VirtualRoomDataContext virtualRoomDC = null;
        /// <summary>
        /// Subclasses create virtualRoomDC. Entities loaded through one instance are tracked by its
        /// context, so that instance's PersistAll writes changes made to them. Add runs the
        /// entity's validator before anything is stored, and GetById returns null when no row has
        /// the id.
        /// </summary>
        protected DataAccess() { }
        /// <summary>
        /// Retrieves all the entities that matches the Entity Type
        /// For ex: For tblRoom Type it will return all the rooms
        /// </summary>
        /// <typeparam name="T">Entity Type(for ex: tblRoom,tblCourse)</typeparam>
        /// <returns>Entity List</returns>
        public abstract IEnumerable<T> GetAll<T>() where T : class;

        /// <summary>
        /// Retrieves a single entity by its entity type and id
        /// </summary>
        /// <param name="id">Primary key Id</param>
        /// <returns>Entity</returns>
        public abstract T GetById<T>(int id) where T : class;

        /// <summary>
        /// Adds entity to the persistence
        /// </summary>
        /// <typeparam name="T">Entity Type</typeparam>
        /// <param name="item">Entity object</param>
        public abstract void Add<T>(T item) where T : class;

        /// <summary>
        /// Persists all object to the DB
        /// </summary>
        public abstract void PersistAll();

        /// <summary>
        /// Adds entity and also persists it
        /// </summary>
        /// <typeparam name="T">Entity Type</typeparam>
        /// <param name="item">Entity object</param>
        public abstract void AddAndPersistAll<T>(T item) where T : class;

        /// <summary>
        /// Specialized Get Methods
        /// Get room by course id
        /// </summary>
        /// <param name="courseId">Primary id of the Course</param>

        public abstract IEnumerable<tblRoom> GetRoomsByCourseId(int courseId);
     

        /// <summary>
        /// Get rooms by the tutor user name
        /// </summary>
        /// <param name="username">Tutor user name</param>
        public abstract IEnumerable<tblRoom> GetRoomsByTutorUserName(string username);

        /// <summary>
        /// Marks an student as selected for the specified virtual session room,the student can be actually
        /// invited to a virtual room
        /// </summary>
        /// <param name="waitingRoomId">Waiting room id</param>
        public abstract void MarkStudentSelected(int waitingRoomId);

        /// <summary>
        /// Removes the student from the waiting list of the virtual session room
        /// </summary>
        /// <param name="waitingRoomId">Waiting id</param>
        public abstract void RemoveWaitingStudentByWaitingRoomId(int waitingRoomId);


        /// <summary>
        /// Removes the selcted the student from the virtual room session
        /// </summary>
        /// <param name="waitingListId">Waiting list id of the room session</param>
        public abstract bool RemoveUserFromRoom(int waitingListId);

        /// <summary>
        /// Marks student as unselected for the specified virtual session room.
        /// </summary>
        /// <param name="waitingRoomId">Waiting room id</param>
        public abstract void MarkStudentUnSelected(int waitingRoomId);


        /// <summary>
        /// Retrieves all the student who are actually interested in joining the virtual room session e.g.,
        /// those who waited for the session to start,but actually didn't join the room session are unwanted
        /// users for the session and we need to remove them
        /// </summary>
        /// <param name="roomId">Room id</param>
        /// <param name="lastRefreshTime">DateTime object,which represents the dttime of the last refresh before the session start</param>
        /// <returns></returns>
        public abstract IEnumerable<tblWaitingList> GetWaitingQueue(int roomId,DateTime lastRefreshTime);


        /// <summary>
        /// Checks whether the user is already waiting (not selected) for the room; when found,
        /// the waiting room id of the found entry is copied to the given object
        /// </summary>
        /// <param name="wait">Waiting list object</param>
        /// <returns>true when wait is found in waitList, else false</returns>
        public abstract bool DoesUserAlreadyInWaitingList(tblWaitingList wait);

        /// <summary>
        /// Returns the section based on the section no and courseId
        /// </summary>
        /// <param name="sectionNo">Section No</param>
        /// <param name="courseId">Course id</param>
        public abstract tblSection GetSection(string sectionNo,int courseId);

        /// <summary>
        /// Return all the available section for the course
        /// </summary>
        /// <param name="courseId">Course Id</param>
        public abstract IEnumerable<tblSection> GetSections(int courseId);


        /// <summary>
        /// Returns the UserInfo based on the User name
        /// </summary>
        /// <param name="username">User name</param>
        public abstract tblUserInfo GetUserInfoByUserName(string username);
    }
}
