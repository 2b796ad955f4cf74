<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="CuoiTrang.aspx.cs" Inherits="quantri_CuoiTrang" Title="Cuối trang" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Cuối trang</h2>
    <div><asp:Literal ID="ltlChiTiet" runat="server" /></div>
    <asp:Button ID="btnSua" runat="server" Text="Sửa" OnClick="btnSua_Click" />
</asp:Content>
