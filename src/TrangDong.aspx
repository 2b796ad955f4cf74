<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="TrangDong.aspx.cs" Inherits="quantri_TrangDong" Title="Trang động" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Literal ID="ltlTieuDe" runat="server" /></h2>
    <div><asp:Literal ID="ltlChiTiet" runat="server" /></div>
    <asp:Button ID="btnSua" runat="server" Text="Sửa" OnClick="btnSua_Click" />
</asp:Content>
