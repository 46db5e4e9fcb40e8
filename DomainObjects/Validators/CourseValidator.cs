/*
 * Rejects a course whose name is empty or already used in its department by throwing rather than
 * returning false, and returns true otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DomainObjects.Interfaces;
using DomainObjects.CustomExceptions;
using DomainObjects.Helpers;
namespace DomainObjects.Validators
{
   public class CourseValidator : IValidator
    {
        public bool Validate<T>(T item)
        {
            //Parameter must be Course

            tblCourse course = item as tblCourse;
            //Course name cannot be null or empty

            if (String.IsNullOrEmpty(course.Name))
                throw new ArgumentNullException("Course name cannot be null or empty");

            // Reads every course through GetAll on SQLDataAccess, called via MethodInvoker.
            IEnumerable<tblCourse> courses = (IEnumerable<tblCourse>)MethodInvoker.Invoke<SQLDataAccess>(typeof(tblCourse), "GetAll");
            // Name.Equals is case-sensitive, so an existing "Math" in department 3 blocks another
            // "Math" there but not "math".
            IEnumerable<tblCourse> col = courses.Where(c => c.DepartmentID == course.DepartmentID && c.Name.Equals(course.Name));
            if (col.Count() > 0)
                throw new DuplicateCourseException("Duplicate Course names are not allowed");

            return true;
        }
    }
}
