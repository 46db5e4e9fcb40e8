namespace VirtualTutoringRoomWebApps
{
    public partial class DragAndDropDemo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager sm1;
        protected global::System.Web.UI.WebControls.DataList dlRooms;
    }
}
