<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="VirtualRoomDemoApp._Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Virtual Room</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Virtual Room</h1>
        <a href="DragAndDropDemo.aspx">Waiting list</a> | <a href="Register.aspx">Register</a> | <a href="Login.aspx">Log in</a>
    </form>
</body>
</html>
