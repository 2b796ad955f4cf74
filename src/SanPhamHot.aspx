<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="SanPhamHot.aspx.cs" Inherits="quantri_SanPhamHot" Title="Sản phẩm hot" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Sản phẩm hot</h2>
    <asp:Repeater ID="rpt_DS_SanPham" runat="server">
        <HeaderTemplate><table border="1"><tr><th>Ảnh</th><th>Tên sản phẩm</th><th>Giá bán</th><th></th></tr></HeaderTemplate>
        <ItemTemplate><tr><td><img src="../images/sanpham/thumb/<%# Eval("AnhDaiDien") %>" width="60" alt="" /></td>
            <td><a href="ChiTietSanPham.aspx?ID=<%# Eval("ID") %>"><%# Eval("Ten") %></a></td><td><%# Eval("GiaBan", "{0:#,0}") %></td>
            <td><a href="javascript:__doPostBack('sua_SP','<%# Eval("ID") %>')">Sửa</a></td></tr></ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
</asp:Content>
