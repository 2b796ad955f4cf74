<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="SuaQuangCao.aspx.cs" Inherits="quantri_SuaQuangCao" Title="Sửa quảng cáo" ValidateRequest="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Sửa quảng cáo</h2>
    <textarea id="txt_ThongTinChiTiet" runat="server" rows="15" cols="90"></textarea><br />
    <asp:Button ID="btnLuuLai" runat="server" Text="Lưu lại" OnClick="btnLuuLai_Click" />
    <asp:Button ID="btnHuyBo" runat="server" Text="Hủy bỏ" OnClick="btnHuyBo_Click" />
</asp:Content>
