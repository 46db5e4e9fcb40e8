// A tutoring scenario run through the DomainObjects library against VirtualRoomsDB: `make example`
using System;
using System.Collections.Generic;
using System.Linq;
using DomainObjects;
using DomainObjects.CustomExceptions;
using DomainObjects.Repositories;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Runs one tutoring scenario against the database in a fixed order, because each step
        /// reads IDs from rows added before it: department, course, sections, room, waiting
        /// entries, then user info.
        /// </summary>
        public static void Main()
        {
            var data = new SQLDataAccess();
            var department = new tblDepartment { Name = "Mathematics" };
            new DepartmentRepository().AddAndPersistAll(department);
            // DepartmentID is read only after the department has been persisted, so the course has
            // to be built after that call and not together with the department.
            var course = new tblCourse { Name = "Algebra", DepartmentID = department.DepartmentID };
            data.AddAndPersistAll(course);
            Console.WriteLine("Department {0} '{1}' holds course {2} '{3}'", department.DepartmentID, department.Name, course.CourseID, course.Name);
            try
            {
                // This course has the same Name and DepartmentID as the one just added, and only
                // DuplicateCourseException is caught, so any other exception ends Main.
                new SQLDataAccess().AddAndPersistAll(new tblCourse { Name = "Algebra", DepartmentID = department.DepartmentID });
            }
            catch (DuplicateCourseException e)
            {
                Console.WriteLine("A second 'Algebra' in the department is refused: " + e.Message);
            }

            data.AddAndPersistAll(new tblSection { SectionNo = "A1", CourseID = course.CourseID });
            data.AddAndPersistAll(new tblSection { SectionNo = "A2", CourseID = course.CourseID });
            // Both sections were added with course.CourseID, the same ID passed to GetSections
            // here.
            Console.WriteLine("Sections of Algebra: " + string.Join(", ", data.GetSections(course.CourseID).Select(s => s.SectionNo)));

            var room = new tblRoom { Name = "Algebra help desk", CourseID = course.CourseID, UserName = "tina", Active = true };
            data.AddAndPersistAll(room);
            // The room is looked up by the UserName set on it ("tina"), not by its RoomID.
            Console.WriteLine("Rooms of tutor tina: " + string.Join(", ", data.GetRoomsByTutorUserName("tina").Select(r => r.RoomID + " " + r.Name)));

            var ann = new tblWaitingList { RoomID = room.RoomID, UserName = "ann", Active = true, DateModified = DateTime.Now };
            var bob = new tblWaitingList { RoomID = room.RoomID, UserName = "bob", Active = true, DateModified = DateTime.Now };
            data.AddAndPersistAll(ann);
            data.AddAndPersistAll(bob);
            Console.WriteLine("ann and bob join the waiting list of room {0}", room.RoomID);
            try
            {
                // This entry has the same RoomID and UserName as ann's. Unlike the course case
                // above, this duplicate is expected as DuplicateNameException.
                new SQLDataAccess().AddAndPersistAll(new tblWaitingList { RoomID = room.RoomID, UserName = "ann", Active = true, DateModified = DateTime.Now });
            }
            catch (DuplicateNameException e)
            {
                Console.WriteLine("ann joining twice is refused: " + e.Message);
            }
            Print("Waiting list", new WaitingListRepository().GetWaitingList(room.RoomID));
            Print("Waiting queue", new SQLDataAccess().GetWaitingQueue(room.RoomID, DateTime.Now));

            // Each selection change is checked by reading the entry back through a new
            // SQLDataAccess and GetById, so the printed IsSelected is the stored value and not the
            // ann object in memory.
            data.MarkStudentSelected(ann.WaitingRoomID);
            Console.WriteLine("ann selected: " + new SQLDataAccess().GetById<tblWaitingList>(ann.WaitingRoomID).IsSelected);
            Print("Waiting list", new WaitingListRepository().GetWaitingList(room.RoomID));
            data.MarkStudentUnSelected(ann.WaitingRoomID);
            Console.WriteLine("ann selected after unselecting: " + new SQLDataAccess().GetById<tblWaitingList>(ann.WaitingRoomID).IsSelected);
            // bob is removed by his WaitingRoomID, so the next print shows the room's list without
            // him.
            data.RemoveWaitingStudentByWaitingRoomId(bob.WaitingRoomID);
            Print("bob removed; waiting list", new WaitingListRepository().GetWaitingList(room.RoomID));

            data.AddAndPersistAll(new tblUserInfo { UserName = "ann", FirstName = "Ann", LastName = "Lee" });
            tblUserInfo info = new SQLDataAccess().GetUserInfoByUserName("ann");
            Console.WriteLine("User info of ann: {0} {1}", info.FirstName, info.LastName);
        }

        /// <summary>
        /// Writes the title, then each entry as "WaitingRoomID UserName" joined by ", ", e.g.
        /// "Waiting list: 7 ann, 8 bob". An empty sequence prints only the title and the colon.
        /// </summary>
        private static void Print(string title, IEnumerable<tblWaitingList> waitings)
        {
            Console.WriteLine(title + ": " + string.Join(", ", waitings.Select(w => w.WaitingRoomID + " " + w.UserName)));
        }
    }
}
