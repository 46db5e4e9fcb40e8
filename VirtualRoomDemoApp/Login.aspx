<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Log in</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Login ID="Login1" runat="server" DestinationPageUrl="~/DragAndDropDemo.aspx" />
    </form>
</body>
</html>
