/*
 * Integration tests that write rows through SQLDataAccess and the repositories, then read them
 * back through the same classes. Each test keys its rows by a random id or a Guid-based name, so
 * rows left by earlier runs do not change the counts and single results it asserts. Most steps
 * build a new SQLDataAccess, so each assertion reads through a different instance from the one
 * that wrote the rows. The tests cover rooms by course and tutor, the waiting-list queue and its
 * selection flags, sections, user info, generic reads and saves, and room-session removal.
 */
using System;
using System.Linq;
using DomainObjects;
using DomainObjects.Repositories;
using Xunit;

namespace DomainObjects.Tests
{
    public class DataTests
    {
        private static readonly Random random = new Random();

        [Fact]
        public void RoomsAreFoundByCourseAndActiveOnesByTutor()
        {
            // Random.Next(1, int.MaxValue) gives 1 to int.MaxValue - 1, so this course id almost
            // surely has no rooms yet and the count of 2 below covers only this test's rooms.
            int course = random.Next(1, int.MaxValue);
            string tutor = "tutor " + Guid.NewGuid();
            var room = new tblRoom { Name = "Algebra " + Guid.NewGuid(), CourseID = course, UserName = tutor, Active = true };
            new SQLDataAccess().AddAndPersistAll(room);
            // Active is left at its default of false, so this room counts toward the course but
            // not toward the tutor's active rooms.
            new SQLDataAccess().AddAndPersistAll(new tblRoom { Name = "Closed " + Guid.NewGuid(), CourseID = course, UserName = tutor });
            // A nonzero RoomID shows the identity value was synced back onto the object after the
            // insert.
            Assert.NotEqual(0, room.RoomID);

            Assert.Equal(2, new SQLDataAccess().GetRoomsByCourseId(course).Count());
            // Single fails if the tutor has more than one active room; the Guid in the tutor name
            // keeps other rows out.
            Assert.Equal(room.RoomID, new SQLDataAccess().GetRoomsByTutorUserName(tutor).Single().RoomID);
            // Only CourseID is set on the course passed in, so the lookup can depend on nothing
            // but that key.
            Assert.Equal(2, new RoomRepository().GetByCourse(new tblCourse { CourseID = course }).Count());
            Assert.Contains(new RoomRepository().GetAllRooms(), r => r.RoomID == room.RoomID);
        }

        [Fact]
        public void WaitingListJoinFindQueueSelectAndRemove()
        {
            // The random room id isolates this queue from rows of other tests and runs.
            int roomId = random.Next(1, int.MaxValue);
            DateTime now = DateTime.Now;
            // The two entries are two minutes and one minute older than now; the queue below
            // expects s2 before s1, so newer entries come first.
            var first = new tblWaitingList { RoomID = roomId, UserName = "s1", Active = true, DateModified = now.AddMinutes(-2) };
            var second = new tblWaitingList { RoomID = roomId, UserName = "s2", Active = true, DateModified = now.AddMinutes(-1) };
            new SQLDataAccess().AddAndPersistAll(first);
            new WaitingListRepository().AddAndPersistAll(second);
            // Dated five minutes after now, so it is left out of GetWaitingQueue(roomId, now) but
            // still appears in the plain waiting list.
            new SQLDataAccess().AddAndPersistAll(new tblWaitingList { RoomID = roomId, UserName = "late", Active = true, DateModified = now.AddMinutes(5) });

            // The probe has no WaitingRoomID; the assertion below expects the lookup to fill in
            // the id of the matching row.
            var probe = new tblWaitingList { RoomID = roomId, UserName = "s2" };
            Assert.True(new SQLDataAccess().DoesUserAlreadyInWaitingList(probe));
            Assert.Equal(second.WaitingRoomID, probe.WaitingRoomID);
            // The same user in a different room is not found, so the check matches on room and
            // user together.
            Assert.False(new SQLDataAccess().DoesUserAlreadyInWaitingList(new tblWaitingList { RoomID = roomId + 1, UserName = "s2" }));

            Assert.Equal(new[] { "s2", "s1" }, new SQLDataAccess().GetWaitingQueue(roomId, now).Select(w => w.UserName));
            new SQLDataAccess().MarkStudentSelected(first.WaitingRoomID);
            Assert.True(new SQLDataAccess().GetById<tblWaitingList>(first.WaitingRoomID).IsSelected);
            // Once s1 is selected it drops out of the waiting list; sorting names in descending
            // order makes the result "s2", "late", because 's' sorts after 'l'.
            Assert.Equal(new[] { "s2", "late" }, new WaitingListRepository().GetWaitingList(roomId).Select(w => w.UserName).OrderByDescending(n => n));

            new SQLDataAccess().MarkStudentUnSelected(first.WaitingRoomID);
            tblWaitingList unselected = new SQLDataAccess().GetById<tblWaitingList>(first.WaitingRoomID);
            Assert.False(unselected.IsSelected);
            // Unselecting also moves DateModified past now, from its starting value of now minus
            // two minutes.
            Assert.True(unselected.DateModified > now);

            new SQLDataAccess().RemoveWaitingStudentByWaitingRoomId(second.WaitingRoomID);
            // GetById returns null for a removed row instead of throwing.
            Assert.Null(new SQLDataAccess().GetById<tblWaitingList>(second.WaitingRoomID));
        }

        [Fact]
        public void SectionsAndUserInfoAreFound()
        {
            int course = random.Next(1, int.MaxValue);
            string user = "user " + Guid.NewGuid();
            new SQLDataAccess().AddAndPersistAll(new tblSection { SectionNo = "B1", CourseID = course });
            new SQLDataAccess().AddAndPersistAll(new tblSection { SectionNo = "B2", CourseID = course });
            new SQLDataAccess().AddAndPersistAll(new tblUserInfo { UserName = user, FirstName = "Ada" });

            Assert.Equal(course, new SQLDataAccess().GetSection("B2", course).CourseID);
            // A section number with no row in the course gives null.
            Assert.Null(new SQLDataAccess().GetSection("B3", course));
            // The names are sorted before comparing, because GetSections makes no ordering claim.
            Assert.Equal(new[] { "B1", "B2" }, new SQLDataAccess().GetSections(course).Select(s => s.SectionNo).OrderBy(n => n));
            Assert.Equal("Ada", new SQLDataAccess().GetUserInfoByUserName(user).FirstName);
        }

        [Fact]
        public void EntitiesAreReadAndPersistedByDataAccessAndRepository()
        {
            var data = new SQLDataAccess();
            var department = new tblDepartment { Name = "Maths" };
            data.AddAndPersistAll(department);
            // The entity returned by GetById is tracked by the same instance, so changing it and
            // calling PersistAll saves the new name.
            data.GetById<tblDepartment>(department.DepartmentID).Name = "Mathematics";
            data.PersistAll();

            var repository = new DepartmentRepository();
            // The repository offers the same generic GetById and PersistAll, so it can load,
            // change and save the row the same way.
            tblDepartment stored = repository.GetById<tblDepartment>(department.DepartmentID);
            Assert.Equal("Mathematics", stored.Name);
            stored.Name = "Applied Mathematics";
            repository.PersistAll();
            Assert.Contains(new SQLDataAccess().GetAll<tblDepartment>(), d => d.Name == "Applied Mathematics");
            Assert.Contains(new DepartmentRepository().GetAll<tblDepartment>(), d => d.DepartmentID == department.DepartmentID);
        }

        [Fact]
        public void RemoveUserFromRoomDeletesTheRoomSession()
        {
            // The random waiting-list id makes the session row the only one with that key.
            int waitingListId = random.Next(1, int.MaxValue);
            new SQLDataAccess().AddAndPersistAll(new tblRoomSession { WaitingListID = waitingListId, TutorUserName = "tutor", UserId = Guid.NewGuid() });
            // RemoveUserFromRoom reports true when it deletes the session for that waiting-list
            // id.
            Assert.True(new SQLDataAccess().RemoveUserFromRoom(waitingListId));
            Assert.DoesNotContain(new SQLDataAccess().GetAll<tblRoomSession>(), s => s.WaitingListID == waitingListId);
        }
    }
}
