using System.Web.Security;

namespace DomainObjects.Users
{
    /// <summary>
    /// Custom membership user for Admin User,encapsulates the membership properties
    /// and additional properties for administrator user
    /// </summary>
    public class AdminUser :MembershipUser
    {
        
    }
}
