using System;
using DomainObjects.Interfaces;
using DomainObjects.CustomExceptions;
using DomainObjects.Helpers;

namespace DomainObjects.Validators
{
    /// <summary>
    /// Validation class that validates tblSection object,This class impements IValidator
    /// </summary>
    public class SectionValidator : IValidator
    {
        /// <summary>
        /// This method validates tblSection object with specific rules 
        /// such as:
        /// SectionNo: not null or empty and unique within the course
        /// </summary>
        /// <typeparam name="T">Entity Type</typeparam>
        /// <param name="item">Entity</param>
        /// <returns>True when all the rule conditions are satisfied</returns>
        public bool Validate<T>(T item)
        {
            //Parameter must be Section

            tblSection section = item as tblSection;
            //Section no cannot be null or empty

            if (String.IsNullOrEmpty(section.SectionNo))
                throw new ArgumentNullException("section no cannot be null or empty");

            // The arguments go in the order SectionNo, then CourseID. Any non-null result counts
            // as an existing section with this number in the course.
            object obj = MethodInvoker.Invoke<SQLDataAccess>("GetSection", new object[] {section.SectionNo,section.CourseID});
            if(obj != null)
            throw new DuplicateSectionException("section no cannot be duplicated within the section");

            return true;

        }
    }
}
