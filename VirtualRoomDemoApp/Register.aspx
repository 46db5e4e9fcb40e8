<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Register</title></head>
<body>
    <form id="form1" runat="server">
        <asp:CreateUserWizard ID="CreateUserWizard1" runat="server" ContinueDestinationPageUrl="~/Default.aspx" />
    </form>
</body>
</html>
