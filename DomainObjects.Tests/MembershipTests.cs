/*
 * Tests for the configured ASP.NET Membership provider. Each created user must be readable by
 * name, must hold exactly one Student role row, and must log in with the right password but not
 * with a wrong one. Creating an existing name again must report DuplicateUserName. StudentRows
 * checks the role by querying the membership tables directly.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.Web.Security;
using Xunit;

namespace DomainObjects.Tests
{
    public class MembershipTests
    {
        [Fact]
        public void CreatedMembersAreStudentsAndLogIn()
        {
            // Two Guid-based names repeat the checks for separate new users.
            string[] names = { "m" + Guid.NewGuid(), "m" + Guid.NewGuid() };
            foreach (var name in names)
            {
                Membership.CreateUser(name, "secret1", name + "@example.com");
                Assert.Equal(name, Membership.GetUser(name).UserName);
                // StudentRows returns the boxed scalar, and the test expects it to hold the long
                // value 1.
                Assert.Equal(1L, StudentRows(name));
                Assert.True(Membership.ValidateUser(name, "secret1"));
                Assert.False(Membership.ValidateUser(name, "wrong1"));
            }
            MembershipCreateStatus status;
            // The overload with an out status reports the duplicate through status instead of
            // throwing.
            Membership.CreateUser(names[0], "secret1", names[0] + "@example.com", null, null, true, out status);
            Assert.Equal(MembershipCreateStatus.DuplicateUserName, status);
        }

        /// <summary>
        /// Internal and static so the web tests can check the role of users they register.
        /// </summary>
        internal static object StudentRows(string name)
        {
            // The provider factory and the connection string come from configuration; the using
            // block disposes the connection.
            using (var connection = DbProviderFactories.GetFactory("SqlServerStandIn").CreateConnection())
            {
                connection.ConnectionString = ConfigurationManager.ConnectionStrings["VirtualRoomConnectionString"].ConnectionString;
                connection.Open();
                var command = connection.CreateCommand();
                // Joins user-role links to users and to roles, and counts the rows where the user
                // holds the Student role.
                command.CommandText = "SELECT COUNT(*) FROM aspnet_UsersInRoles ur JOIN aspnet_Users u ON u.UserId = ur.UserId"
                    + " JOIN aspnet_Roles r ON r.RoleId = ur.RoleId WHERE r.RoleName = 'Student' AND u.UserName = '" + name + "'";
                return command.ExecuteScalar();
            }
        }
    }
}
