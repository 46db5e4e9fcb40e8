/*
 * Fills the dlRooms data list with every waiting-list record when the page is first requested;
 * postbacks skip the rebind.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DomainObjects;
using DomainObjects.Helpers;
namespace VirtualTutoringRoomWebApps
{
    public partial class DragAndDropDemo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                BindData();
            }
        }

        private void BindData()
        {
            // Fetches the tblWaitingList rows through a call into SQLDataAccess made by method
            // name.
            var source = MethodInvoker.Invoke<SQLDataAccess>(typeof(tblWaitingList), "GetAll");
            dlRooms.DataSource = source;
            dlRooms.DataBind();
        }
    }
}
