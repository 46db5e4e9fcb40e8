/*
 * Tests for the validation that runs when entities are added. ValidatorHelper gives the validator
 * for a type, and a room with an empty name is refused. Duplicate room names, course names within
 * a department, section numbers within a course, and waiting-list entries for a user who is still
 * waiting are refused with specific exceptions. The same names in another department or course, or
 * after the earlier entry is selected, are accepted.
 */
using System;
using System.Linq;
using DomainObjects;
using DomainObjects.CustomExceptions;
using DomainObjects.Helpers;
using DomainObjects.Repositories;
using DomainObjects.Validators;
using Xunit;

namespace DomainObjects.Tests
{
    public class ValidatorTests
    {
        private static readonly Random random = new Random();

        [Fact]
        public void ConfiguredRoomValidatorRefusesEmptyName()
        {
            // The validator is looked up by entity type; for tblRoom it must be a RoomValidator.
            var validator = ValidatorHelper.GetValidator(typeof(tblRoom));
            Assert.IsType<RoomValidator>(validator);
            // An empty name, not only a null one, raises ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => validator.Validate(new tblRoom { Name = "" }));
        }

        [Fact]
        public void DuplicateRoomNameIsRefusedAndNotStored()
        {
            string name = "Room " + Guid.NewGuid();
            new SQLDataAccess().AddAndPersistAll(new tblRoom { Name = name, UserName = "t", Active = true });
            // The second add with the same name throws, and the Single check below shows the first
            // row is still the only one stored.
            Assert.Throws<DuplicateNameException>(() =>
                new SQLDataAccess().AddAndPersistAll(new tblRoom { Name = name, UserName = "t", Active = true }));
            Assert.Single(new SQLDataAccess().GetAll<tblRoom>(), r => r.Name == name);
        }

        [Fact]
        public void CourseNameMustBeGivenAndUniqueWithinDepartment()
        {
            int department = random.Next(1, int.MaxValue);
            string name = "Course " + Guid.NewGuid();
            var data = new SQLDataAccess();
            // Add alone throws for a missing name, so validation runs before anything is
            // persisted.
            Assert.Throws<ArgumentNullException>(() => data.Add(new tblCourse { DepartmentID = department }));
            data.AddAndPersistAll(new tblCourse { Name = name, DepartmentID = department });
            Assert.Throws<DuplicateCourseException>(() => new SQLDataAccess().AddAndPersistAll(new tblCourse { Name = name, DepartmentID = department }));
            // The same course name under the next department id is accepted, which brings the
            // count for the name to 2.
            new SQLDataAccess().AddAndPersistAll(new tblCourse { Name = name, DepartmentID = department + 1 });
            Assert.Equal(2, new SQLDataAccess().GetAll<tblCourse>().Count(c => c.Name == name));
        }

        [Fact]
        public void SectionNumberMustBeGivenAndUniqueWithinCourse()
        {
            int course = random.Next(1, int.MaxValue);
            // DepartmentRepository adds sections too, and the same section rules apply through it.
            var repository = new DepartmentRepository();
            Assert.Throws<ArgumentNullException>(() => repository.Add(new tblSection { CourseID = course }));
            repository.AddAndPersistAll(new tblSection { SectionNo = "A1", CourseID = course });
            Assert.Throws<DuplicateSectionException>(() => new DepartmentRepository().AddAndPersistAll(new tblSection { SectionNo = "A1", CourseID = course }));
            // The same section number under another course is accepted.
            new DepartmentRepository().AddAndPersistAll(new tblSection { SectionNo = "A1", CourseID = course + 1 });
        }

        [Fact]
        public void UserWaitingForRoomCannotJoinAgainUntilSelected()
        {
            var wait = new tblWaitingList { RoomID = random.Next(1, int.MaxValue), UserName = "s1", Active = true, DateModified = DateTime.Now };
            new SQLDataAccess().AddAndPersistAll(wait);
            // A user with an unselected entry for the room is refused with DuplicateNameException.
            Assert.Throws<DuplicateNameException>(() => new SQLDataAccess().AddAndPersistAll(
                new tblWaitingList { RoomID = wait.RoomID, UserName = "s1", Active = true, DateModified = DateTime.Now }));
            new SQLDataAccess().MarkStudentSelected(wait.WaitingRoomID);
            // After the earlier entry is selected, the same user may join the same room again.
            new SQLDataAccess().AddAndPersistAll(new tblWaitingList { RoomID = wait.RoomID, UserName = "s1", Active = true, DateModified = DateTime.Now });
        }

        [Fact]
        public void StudentsAndUnmappedEntitiesAreAdded()
        {
            var student = new tblStudent();
            new SQLDataAccess().AddAndPersistAll(student);
            // A department with an empty name is stored, unlike a room with an empty name above.
            var department = new tblDepartment { Name = "" };
            new SQLDataAccess().AddAndPersistAll(department);
            Assert.NotNull(new SQLDataAccess().GetById<tblStudent>(student.StudentID));
            Assert.NotNull(new SQLDataAccess().GetById<tblDepartment>(department.DepartmentID));
        }
    }
}
