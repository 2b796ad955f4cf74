<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="SuaTinTuc.aspx.cs" Inherits="quantri_SuaTinTuc" Title="Sửa tin tức" ValidateRequest="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Sửa tin tức</h2>
    <p>Tiêu đề: <asp:TextBox ID="txt_TieuDe" runat="server" Width="400" />
        <asp:RequiredFieldValidator ID="rfv_TieuDe" runat="server" ControlToValidate="txt_TieuDe" ErrorMessage="Hãy nhập tiêu đề" /></p>
    <p>Giới thiệu: <asp:TextBox ID="txt_GioiThieu" runat="server" TextMode="MultiLine" Rows="3" Width="400" /></p>
    <p>Ảnh: <asp:Image ID="img_Anh" runat="server" />
        <asp:FileUpload ID="ful_Anh" runat="server" />
        <asp:Button ID="btnUpload" runat="server" Text="Tải ảnh lên" OnClick="btnUpload_Click" CausesValidation="false" />
        <asp:Button ID="btn_XoaAnh" runat="server" Text="Xóa ảnh" OnClick="btn_XoaAnh_Click" CausesValidation="false" Visible="false" /></p>
    <p>Chi tiết:<br /><textarea id="txt_ThongTinChiTiet" runat="server" rows="12" cols="80"></textarea></p>
    <asp:Button ID="btn_LuuLai" runat="server" Text="Lưu lại" OnClick="btn_LuuLai_Click" />
    <asp:Button ID="btn_HuyBo" runat="server" Text="Hủy bỏ" OnClick="btn_HuyBo_Click" CausesValidation="false" />
</asp:Content>
