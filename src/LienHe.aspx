<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="LienHe.aspx.cs" Inherits="quantri_LienHe" Title="Liên hệ" %>
<%@ Register Src="~/usercontrols/PhanTrang.ascx" TagName="PhanTrang" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Liên hệ</h2>
    <asp:Repeater ID="rpt_DS_LienHe" runat="server">
        <HeaderTemplate><table border="1"><tr><th>Ngày gửi</th><th>Họ tên</th><th>Email</th><th>Điện thoại</th><th>Nội dung</th><th></th></tr></HeaderTemplate>
        <ItemTemplate><tr><td><%# Eval("NgayGui", "{0:dd/MM/yyyy HH:mm}") %></td><td><%# Eval("HoTen") %></td><td><%# Eval("Email") %></td>
            <td><%# Eval("DienThoai") %></td><td><%# Eval("NoiDung") %></td>
            <td><a href="javascript:__doPostBack('xoa_LH','<%# Eval("ID") %>')" onclick="return confirm('Xóa liên hệ này?');">Xóa</a></td></tr></ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <uc:PhanTrang ID="control_PhanTrang" runat="server" />
</asp:Content>
