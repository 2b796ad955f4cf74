<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="ChiTietTinTuc.aspx.cs" Inherits="quantri_ChiTietTinTuc" Title="Chi tiết tin tức" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Chi tiết tin tức</h2>
    <h3><%# _tintuc.TieuDe %></h3>
    <%# _tintuc.Anh != "noimage.jpg" ? "<p><img src=\"../images/TinTuc/" + _tintuc.Anh + "\" alt=\"\" /></p>" : "" %>
    <p><%# _tintuc.GioiThieu %></p>
    <div><%# _tintuc.ChiTiet %></div>
    <asp:Button ID="btn_Sua" runat="server" Text="Sửa" OnClick="btn_Sua_Click" />
    <asp:Button ID="btn_Xoa" runat="server" Text="Xóa" OnClick="btn_Xoa_Click" OnClientClick="return confirm('Xóa tin này?');" />
    <asp:Button ID="btnPhanLoaiTinTuc" runat="server" Text="Phân loại" OnClick="btnPhanLoaiTinTuc_Click" />
    <asp:Button ID="btnQuayLai" runat="server" Text="Quay lại" OnClick="btnQuayLai_Click" />
</asp:Content>
