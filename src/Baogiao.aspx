<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="Baogiao.aspx.cs" Inherits="quantri_Baogiao" Title="Báo giá" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Báo giá</h2>
    <p>Tệp báo giá: <asp:Literal ID="ltlTenFile" runat="server" /></p>
    <p>Ngày tạo: <asp:Literal ID="ltlNgayTao" runat="server" /></p>
    <p>Ngày sửa: <asp:Literal ID="ltlNgaySua" runat="server" /></p>
    <p>Tệp mới: <asp:FileUpload ID="fileBaoGia" runat="server" />
        <asp:Button ID="btnUpload" runat="server" Text="Tải lên" OnClick="btnUpload_Click" /></p>
</asp:Content>
