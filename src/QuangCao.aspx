<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="QuangCao.aspx.cs" Inherits="quantri_QuangCao" Title="Quảng cáo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Literal ID="ltlTieuDe" runat="server" /></h2>
    <div><asp:Literal ID="ltlChiTiet" runat="server" /></div>
    <asp:Button ID="btnSua" runat="server" Text="Sửa" OnClick="btnSua_Click" />
</asp:Content>
