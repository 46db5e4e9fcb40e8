/*
 * Tests that drive the running demo site over HTTP and check the results in the database. The
 * shared HttpClient keeps cookies, so a login made by Submit carries over to later page and
 * service requests. Submit imitates a WebForms postback by scraping the page's hidden inputs and
 * adding the given fields. Call posts JSON to the ASMX service the way the page's script proxy
 * does. The tests then check the stored rows through SQLDataAccess, Membership and StudentRows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Security;
using DomainObjects;
using Xunit;

namespace DomainObjects.Tests
{
    /// <summary>
    /// VirtualRoomDemoApp as `make run` serves it on 127.0.0.1:8080
    /// </summary>
    public class WebTests
    {
        /// <summary>
        /// Base address that all page and service paths are appended to.
        /// </summary>
        private const string Site = "http://127.0.0.1:8080/";
        /// <summary>
        /// Used both for members created in the test process and for logging in through the site,
        /// so both sides must agree on it.
        /// </summary>
        private const string Password = "secret1!";
        private static readonly Random random = new Random();
        /// <summary>
        /// xUnit builds a new test class instance for each test, so each test starts with an empty
        /// cookie container and no login.
        /// </summary>
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });

        private string Get(string page)
        {
            // Blocks on the asynchronous request and returns the page body as a string.
            return client.GetStringAsync(Site + page).Result;
        }

        /// <summary>
        /// Posts the page's form back as a browser does: its hidden fields and the given name/value pairs
        /// </summary>
        private void Submit(string page, params string[] fields)
        {
            // The pattern only matches inputs written as type, name, id and value in that order;
            // values are HTML-decoded because FormUrlEncodedContent encodes them again.
            var form = Regex.Matches(Get(page), "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .Cast<Match>().Select(m => new KeyValuePair<string, string>(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value))).ToList();
            // Fields are read as name/value pairs, so an even number of strings is required.
            for (int i = 0; i < fields.Length; i += 2)
                form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            // EnsureSuccessStatusCode throws on a non-success status, which fails the test.
            client.PostAsync(Site + page, new FormUrlEncodedContent(form)).Result.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// The JSON call that the ScriptManager's proxy of VirtualRoomService makes
        /// </summary>
        private string Call(string method, string username, int roomId)
        {
            // The JSON property names username and roomId match the service method's parameter
            // names.
            var json = new StringContent("{\"username\":\"" + username + "\",\"roomId\":" + roomId + "}", Encoding.UTF8, "application/json");
            // The raw response body is returned; ASP.NET AJAX services wrap the result in a "d"
            // property, which is why the tests compare against {"d":true}.
            return client.PostAsync(Site + "VirtualRoomDemoService.asmx/" + method, json).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void DefaultPageOpens()
        {
            // The check matches the exact form tag the page renders.
            Assert.Contains("<form method=\"post\" action=\"Default.aspx\" id=\"form1\">", Get("Default.aspx"));
        }

        [Fact]
        public void WaitingListPageListsEntries()
        {
            // Room 7 is fixed, and the random user name makes the listed line unique to this run.
            var wait = new tblWaitingList { RoomID = 7, UserName = "student" + random.Next(), Active = true, DateModified = DateTime.Now };
            new SQLDataAccess().AddAndPersistAll(wait);
            Assert.Contains(wait.UserName + " waits for room 7", Get("DragAndDropDemo.aspx"));
        }

        [Fact]
        public void RegisteredMemberIsStudent()
        {
            string name = "member" + random.Next();
            // The field names follow the CreateUserWizard's generated control names; sending the
            // button's name and value makes the server handle the click.
            Submit("Register.aspx", "CreateUserWizard1$ctl03$UserName", name, "CreateUserWizard1$ctl03$Password", Password,
                "CreateUserWizard1$ctl03$ConfirmPassword", Password, "CreateUserWizard1$ctl03$Email", name + "@example.org",
                "CreateUserWizard1$CustomNavigationTemplateContainerID0$StepNextButtonButton", "Create User");
            Assert.Equal(1L, MembershipTests.StudentRows(name));
        }

        [Fact]
        public void LoggedInTutorAddsAndRemovesRoomSession()
        {
            string tutor = "tutor" + random.Next(), student = "student" + random.Next();
            // Members are created through Membership in the test process, so the site must use the
            // same membership database to log them in.
            Membership.CreateUser(tutor, Password, tutor + "@example.org");
            MembershipUser member = Membership.CreateUser(student, Password, student + "@example.org");
            var wait = new tblWaitingList { RoomID = 8, UserName = student, Active = true, DateModified = DateTime.Now };
            new SQLDataAccess().AddAndPersistAll(wait);

            // After this postback the tutor's login cookie is in the client's container for the
            // service calls below.
            Submit("Login.aspx", "Login1$UserName", tutor, "Login1$Password", Password, "Login1$LoginButton", "Log In");
            // The roomId parameter is given the waiting-list entry's id, and the session row is
            // then found by that id.
            Assert.Equal("{\"d\":true}", Call("addUserToRoom", student, wait.WaitingRoomID));
            tblRoomSession session = new SQLDataAccess().GetAll<tblRoomSession>().Single(s => s.WaitingListID == wait.WaitingRoomID);
            Assert.Equal(tutor, session.TutorUserName);
            // The session's UserId must be the student's membership key, and its tutor the
            // logged-in user.
            Assert.Equal(member.ProviderUserKey, session.UserId);

            // Removal goes through the same service with the same arguments and deletes the
            // session row.
            Assert.Equal("{\"d\":true}", Call("removeUserFromRoom", student, wait.WaitingRoomID));
            Assert.DoesNotContain(new SQLDataAccess().GetAll<tblRoomSession>(), s => s.WaitingListID == wait.WaitingRoomID);
        }
    }
}
