using System;
using System.Linq;
using DomainObjects;
using Xunit;

namespace DomainObjects.Tests
{
    public class DataTests
    {
        [Fact]
        public void AddedRoomComesBackByCourse()
        {
            var room = new tblRoom { Name = "Algebra " + Guid.NewGuid(), CourseID = 77, UserName = "tutor1", Active = true };
            new SQLDataAccess().AddAndPersistAll(room);
            Assert.NotEqual(0, room.RoomID);
            Assert.Contains(new SQLDataAccess().GetRoomsByCourseId(77), r => r.RoomID == room.RoomID && r.Name == room.Name);
        }

        [Fact]
        public void MarkedStudentIsReadBackSelected()
        {
            var wait = new tblWaitingList { RoomID = 5, UserName = "s" + Guid.NewGuid(), Active = true, DateModified = DateTime.Now };
            new SQLDataAccess().AddAndPersistAll(wait);
            new SQLDataAccess().MarkStudentSelected(wait.WaitingRoomID);
            Assert.True(new SQLDataAccess().GetById<tblWaitingList>(wait.WaitingRoomID).IsSelected);
        }
    }
}
