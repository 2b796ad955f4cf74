<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Đăng nhập quản trị</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Login ID="Login1" runat="server" DestinationPageUrl="~/src/Default.aspx" TitleText="Đăng nhập quản trị"
            UserNameLabelText="Tên đăng nhập:" PasswordLabelText="Mật khẩu:" LoginButtonText="Đăng nhập"
            RememberMeText="Ghi nhớ" FailureText="Tên đăng nhập hoặc mật khẩu không đúng!" />
    </form>
</body>
</html>
