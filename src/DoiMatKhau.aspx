<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="DoiMatKhau.aspx.cs" Inherits="quantri_DoiMatKhau" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Đổi mật khẩu</h2>
    <p>Mật khẩu cũ: <asp:TextBox ID="txtOldPassword" runat="server" TextMode="Password" />
        <asp:RequiredFieldValidator ID="rfvOldPassword" runat="server" ControlToValidate="txtOldPassword" ErrorMessage="Hãy nhập mật khẩu cũ" /></p>
    <p>Mật khẩu mới: <asp:TextBox ID="txtNewPassword" runat="server" TextMode="Password" />
        <asp:RequiredFieldValidator ID="rfvNewPassword" runat="server" ControlToValidate="txtNewPassword" ErrorMessage="Hãy nhập mật khẩu mới" /></p>
    <p>Nhập lại mật khẩu mới: <asp:TextBox ID="txtConfirmPassword" runat="server" TextMode="Password" />
        <asp:CompareValidator ID="cvConfirmPassword" runat="server" ControlToValidate="txtConfirmPassword" ControlToCompare="txtNewPassword" ErrorMessage="Mật khẩu nhập lại không khớp" /></p>
    <asp:Button ID="btnChangePass" runat="server" Text="Đổi mật khẩu" OnClick="btnChangePass_Click" />
    <asp:Label ID="lblMessage" runat="server" />
</asp:Content>
