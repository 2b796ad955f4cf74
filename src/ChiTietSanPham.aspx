<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="ChiTietSanPham.aspx.cs" Inherits="quantri_ChiTietSanPham" Title="Chi tiết sản phẩm" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Chi tiết sản phẩm</h2>
    <h3><%# _sanpham.Ten %></h3>
    <p><img src="../images/sanpham/<%# _sanpham.AnhDaiDien %>" alt="" /></p>
    <p>Nhóm: <%# _nhomLoaiSanPham.TieuDe %> &mdash; Loại: <%# _loaiSanPham.TieuDe %></p>
    <p>Giá bán: <%# _sanpham.GiaBan == 0 ? "Liên hệ" : String.Format(new System.Globalization.CultureInfo("vi-VN"), "{0:0,0}", _sanpham.GiaBan) + " " + _donViTienTe.Ten %></p>
    <p><asp:CheckBox ID="chk_SanPhamHot" runat="server" Text="Sản phẩm hot" Enabled="false" /></p>
    <p><%# _sanpham.GioiThieu %></p>
    <div><%# _sanpham.ThongTinChiTiet %></div>
    <asp:Button ID="btn_Sua" runat="server" Text="Sửa" OnClick="btn_Sua_Click" />
    <asp:Button ID="btn_Xoa" runat="server" Text="Xóa" OnClick="btn_Xoa_Click" OnClientClick="return confirm('Xóa sản phẩm này?');" />
    <asp:Button ID="btnPhanLoaiSanPham" runat="server" Text="Phân loại" OnClick="btnPhanLoaiSanPham_Click" />
    <asp:Button ID="btnQuayLai" runat="server" Text="Quay lại" OnClick="btnQuayLai_Click" />
</asp:Content>
