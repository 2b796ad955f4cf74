<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="PhanLoaiTinTuc.aspx.cs" Inherits="quantri_PhanLoaiTinTuc" Title="Phân loại tin tức" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Phân loại tin tức</h2>
    <h3><asp:Literal ID="ltlTieuDe" runat="server" /></h3>
    <p>Loại tin: <asp:DropDownList ID="ddl_LTT" runat="server" DataTextField="Ten" DataValueField="ID" /></p>
    <asp:Button ID="btn_LuuLai" runat="server" Text="Lưu lại" OnClick="btn_LuuLai_Click" />
</asp:Content>
