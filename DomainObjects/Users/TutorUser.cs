/*
 * Membership user for tutors that carries a UserInfo object, which starts as a new empty instance
 * and can be replaced.
 */
using System.Web.Security;
using DomainObjects.Entities;

namespace DomainObjects.Users
{
    public class TutorUser : MembershipUser
    {
        private UserInfo _userInfo = new UserInfo();
        public UserInfo UserInfo
        {
            get { return _userInfo; }
            set { _userInfo = value; }
        }
    }
}
