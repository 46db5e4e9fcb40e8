using System.Web.Security;
using DomainObjects.Users;

namespace DomainObjects.Providers
{
    public class VirtualRoomProvider : SqlMembershipProvider
    {

        /// <summary>
        /// Overrides the Create user method of SqlMembershipProvider to include additional functionality of adding
        /// the new user to the "Student" role
        /// </summary>
        public override MembershipUser CreateUser(string username,string password,string email,string passwordQuestion,string passwordAnswer,
            bool isApproved,object providerUserKey,out MembershipCreateStatus status)
        {
            MembershipUser user = base.CreateUser(username,password,email,passwordQuestion,
                passwordAnswer,isApproved,providerUserKey,out status);

            //add user role to the VirtualRoom
            VirtualRoomRoleProvider roleProvider = new VirtualRoomRoleProvider();
            // The role is added only when the base provider reports Success, so a failed creation
            // never leaves a role entry for a user that doesn't exist.
            if (status == MembershipCreateStatus.Success)
                roleProvider.AddUsersToRoles(new string[] { username }, new string[] { "Student" });
         
            return user;
        }
        
    }
}
