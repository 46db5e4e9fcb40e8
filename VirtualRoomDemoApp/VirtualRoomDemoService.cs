/*
 * Exposes two script-callable web methods that add a user to a room or remove one by calling
 * SQLDataAccess operations by name. Adding builds an already-started tblRoomSession for the named
 * member and reports success as a boolean.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Security;
using System.Web.Services;
using DomainObjects.Helpers;
using DomainObjects;

namespace VirtualTutoringRoomWebApps
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class VirtualRoomService : System.Web.Services.WebService
    {

        public VirtualRoomService () {
        }

        [WebMethod]
        public bool removeUserFromRoom(string username, int roomId)
        {
            // Only roomId reaches RemoveUserFromRoom, and the unboxing cast requires that call to
            // return a bool.
            return (bool)MethodInvoker.Invoke<SQLDataAccess>("RemoveUserFromRoom", new object[] { roomId });
        }
        [WebMethod]
        public bool addUserToRoom(string username, int roomId)
        {
            try
            {
                tblRoomSession session = new tblRoomSession();
                session.Guid = Guid.NewGuid().ToString();
                // Membership.GetUser returns null for an unknown name, so this line throws and the
                // catch turns it into false.
                session.UserId = (Guid)Membership.GetUser(username).ProviderUserKey;
                session.WaitingListID = roomId;
                // The tutor is the authenticated caller, not the user being added.
                session.TutorUserName = User.Identity.Name;
                session.IsSessionStarted = true;
                session.SessionStartDate = DateTime.Now;
                MethodInvoker.Invoke<SQLDataAccess>(typeof(tblRoomSession), "AddAndPersistAll", new object[] { session });
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}
