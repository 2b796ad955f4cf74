<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="HoTroTrucTuyen.aspx.cs" Inherits="quantri_HoTroTrucTuyen" Title="Hỗ trợ trực tuyến" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Hỗ trợ trực tuyến</h2>
    <p>Họ tên: <asp:TextBox ID="txt_Ten" runat="server" />
        <asp:RequiredFieldValidator ID="rfv_Ten" runat="server" ControlToValidate="txt_Ten" ErrorMessage="Hãy nhập họ tên" /></p>
    <p>Chức vụ: <asp:TextBox ID="txt_ChucVu" runat="server" /></p>
    <p>Nick Yahoo: <asp:TextBox ID="txtYahoo" runat="server" /></p>
    <p>Điện thoại: <asp:TextBox ID="txtDienThoai" runat="server" /></p>
    <asp:Button ID="btn_LuuLai" runat="server" Text="Lưu lại" OnClick="btn_LuuLai_Click" />
    <asp:Button ID="btn_HuyBo" runat="server" Text="Hủy bỏ" OnClick="btn_HuyBo_Click" CausesValidation="false" />
    <asp:Literal ID="ltlMessage" runat="server" />
    <asp:Repeater ID="rpt_HTTT" runat="server">
        <HeaderTemplate><table border="1"><tr><th>Họ tên</th><th>Chức vụ</th><th>Nick Yahoo</th><th>Điện thoại</th><th></th></tr></HeaderTemplate>
        <ItemTemplate><tr><td><%# Eval("Ten") %></td><td><%# Eval("ChucVu") %></td><td><%# Eval("NickYahoo") %></td><td><%# Eval("DienThoai") %></td>
            <td><a href="javascript:__doPostBack('sua_HTTT','<%# Eval("ID") %>')">Sửa</a>
                <a href="javascript:__doPostBack('xoa_HTTT','<%# Eval("ID") %>')" onclick="return confirm('Xóa người này?');">Xóa</a></td></tr></ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
</asp:Content>
