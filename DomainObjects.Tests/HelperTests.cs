/*
 * Tests for MethodInvoker, which calls a method by name on the class or interface given as its
 * type argument, and for the In extension. Calls that pass a Type invoke the named method with
 * that entity type, as with AddAndPersistAll and GetAll here. Results of methods marked with the
 * Cache attribute come back as the same object on repeated calls, while unmarked methods give a
 * new result on each call.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DomainObjects;
using DomainObjects.CustomAttributes;
using DomainObjects.Helpers;
using DomainObjects.Interfaces;
using DomainObjects.Repositories;
using Xunit;

namespace DomainObjects.Tests
{
    public class HelperTests
    {
        /// <summary>
        /// The only method carries a Cache attribute next to another attribute, showing that
        /// caching still applies when the method has more than one attribute.
        /// </summary>
        public class Marked
        {
            [Cache(10), Description("more than the cache attribute")]
            public object Now() { return new object(); }
        }

        [Fact]
        public void InvokeCallsMethodsByNameAndCachesOnlyMarkedOnes()
        {
            var section = new tblSection { SectionNo = "C1", CourseID = 424242 };
            // The Type argument chooses tblSection as the entity type for the AddAndPersistAll
            // call; the section is then found by a second by-name call.
            MethodInvoker.Invoke<SQLDataAccess>(typeof(tblSection), "AddAndPersistAll", new object[] { section });
            var found = (tblSection)MethodInvoker.Invoke<SQLDataAccess>("GetSection", new object[] { "C1", 424242 });
            Assert.Equal(section.SectionID, found.SectionID);

            object rooms = MethodInvoker.Invoke<RoomRepository>("GetAllRooms");
            // Assert.Same holds because the second call returns the cached result object instead
            // of running the query again.
            Assert.Same(rooms, MethodInvoker.Invoke<RoomRepository>("GetAllRooms"));
            var all = MethodInvoker.Invoke<RoomRepository>(typeof(tblRoom), "GetAll");
            // GetAll is not cached, so the two calls give different objects.
            Assert.NotSame(all, MethodInvoker.Invoke<RoomRepository>(typeof(tblRoom), "GetAll"));
            Assert.IsAssignableFrom<IEnumerable<tblRoom>>(all);

            // Naming the interface as the type argument still finds the method and still caches
            // its result.
            Assert.Same(MethodInvoker.Invoke<IRoomRepository<tblRoom>>("GetAllRooms"), MethodInvoker.Invoke<IRoomRepository<tblRoom>>("GetAllRooms"));
            Assert.Same(MethodInvoker.Invoke<Marked>("Now"), MethodInvoker.Invoke<Marked>("Now"));
        }

        [Fact]
        public void InFindsTheObjectAmongStrings()
        {
            // In returns true when the string is one of the items, for an array here and a List
            // below.
            Assert.True("Student".In(new[] { "Tutor", "Student" }));
            Assert.False("Admin".In(new List<string> { "Tutor", "Student" }));
        }
    }
}
