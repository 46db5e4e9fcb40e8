using System.Web.Security;
using DomainObjects.Entities;

namespace DomainObjects.Users
{
    /// <summary>
    /// Custom user for student user, encapsulates membership user properties and additional props: user info
    /// </summary>
    public class StudentUser  : MembershipUser
    {
        /// <summary>
        /// Starts with an instance, so UserInfo is non-null unless a caller assigns null.
        /// </summary>
        private UserInfo _userInfo = new UserInfo();
        public UserInfo UserInfo
        {
            get { return _userInfo; }
            set { _userInfo = value; }
        }
    }
}
