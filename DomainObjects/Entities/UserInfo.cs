/*
 * Holds a first and last name as plain get/set properties over private fields, with no validation,
 * defaults or change notification.
 */
namespace DomainObjects.Entities
{
    public class UserInfo
    {
        private string _firstName;
        private string _lastName;

        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }
    }
}
