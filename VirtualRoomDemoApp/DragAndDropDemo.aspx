<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DragAndDropDemo.aspx.cs" Inherits="VirtualTutoringRoomWebApps.DragAndDropDemo" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Waiting list</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="sm1" runat="server">
            <Services><asp:ServiceReference Path="~/VirtualRoomDemoService.asmx" /></Services>
        </asp:ScriptManager>
        <asp:DataList ID="dlRooms" runat="server">
            <ItemTemplate><%# Eval("UserName") %> waits for room <%# Eval("RoomID") %></ItemTemplate>
        </asp:DataList>
    </form>
</body>
</html>
