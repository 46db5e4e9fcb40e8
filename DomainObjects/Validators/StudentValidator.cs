using System;
using DomainObjects.Interfaces;
using DomainObjects.CustomExceptions;

namespace DomainObjects.Validators
{
    /// <summary>
    /// Validation class that validates Student object,this class implements IValidator
    /// </summary>
    public class StudentValidator : IValidator
    {
        /// <summary>
        /// This method validates Student object
        /// </summary>
        /// <typeparam name="T">Entity Type</typeparam>
        /// <param name="item">Entity</param>
        /// <returns>True when all the rule conditions are satisfied</returns>
        public bool Validate<T>(T item)
        {
            //parameter must be tblStudent
            tblStudent student = item as tblStudent;

            // No rule is checked, so any item, including null or a non-student, passes validation.
            return true;
        }
    }
}
