<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="PhanLoaiSanPham.aspx.cs" Inherits="quantri_PhanLoaiSanPham" Title="Phân loại sản phẩm" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Phân loại sản phẩm</h2>
    <h3><asp:Literal ID="ltlTen" runat="server" /></h3>
    <p><asp:CheckBox ID="chk_sanphamhot" runat="server" Text="Sản phẩm hot" /></p>
    <p><asp:CheckBox ID="chk_sanphamkhuyenmai" runat="server" Text="Sản phẩm mới (khuyến mãi)" /></p>
    <asp:Button ID="btn_LuuLai" runat="server" Text="Lưu lại" OnClick="btn_LuuLai_Click" />
</asp:Content>
