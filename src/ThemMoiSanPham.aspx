<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="ThemMoiSanPham.aspx.cs" Inherits="quantri_ThemMoiSanPham" Title="Thêm mới sản phẩm" ValidateRequest="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Thêm mới sản phẩm</h2>
    <p>Tên sản phẩm: <asp:TextBox ID="txt_TieuDe" runat="server" Width="400" />
        <asp:RequiredFieldValidator ID="rfv_TieuDe" runat="server" ControlToValidate="txt_TieuDe" ErrorMessage="Hãy nhập tên sản phẩm" /></p>
    <p>Nhóm: <asp:DropDownList ID="ddl_NLSP" runat="server" AutoPostBack="true" DataTextField="TieuDe" DataValueField="ID" OnSelectedIndexChanged="ddl_NLSP_SelectedIndexChanged" OnDataBound="ddl_NLSP_DataBound" />
        Loại: <asp:DropDownList ID="ddl_LSP" runat="server" DataTextField="TieuDe" DataValueField="ID" OnDataBound="ddl_LSP_DataBound" />
        <asp:RequiredFieldValidator ID="rfv_LSP" runat="server" ControlToValidate="ddl_LSP" ErrorMessage="Hãy chọn loại sản phẩm" /></p>
    <p>Giới thiệu: <asp:TextBox ID="txt_GioiThieu" runat="server" TextMode="MultiLine" Rows="3" Width="400" /></p>
    <p>Giá bán: <asp:TextBox ID="txt_GiaBan" runat="server" />
        <asp:DropDownList ID="ddl_DonViTienTe" runat="server" DataTextField="Ten" DataValueField="ID" />
        <asp:CheckBox ID="chk_LienHe" runat="server" Text="Liên hệ" />
        <asp:RegularExpressionValidator ID="rev_GiaBan" runat="server" ControlToValidate="txt_GiaBan" ValidationExpression="[\d.]+(,\d+)?" ErrorMessage="Giá bán chỉ gồm chữ số, ví dụ 1.500.000" /></p>
    <p><asp:CheckBox ID="chk_sanphamhot" runat="server" Text="Sản phẩm hot" />
        <asp:CheckBox ID="chk_sanphamkhuyenmai" runat="server" Text="Sản phẩm mới (khuyến mãi)" /></p>
    <p>Ảnh đại diện: <asp:Image ID="img_Anh" runat="server" />
        <asp:FileUpload ID="ful_Anh" runat="server" />
        <asp:Button ID="btnUpload" runat="server" Text="Tải ảnh lên" OnClick="btnUpload_Click" CausesValidation="false" />
        <asp:Button ID="btn_XoaAnh" runat="server" Text="Xóa ảnh" OnClick="btn_XoaAnh_Click" CausesValidation="false" Visible="false" /></p>
    <p>Thông tin chi tiết:<br /><textarea id="txt_ThongTinChiTiet" runat="server" rows="12" cols="80"></textarea></p>
    <asp:Button ID="btn_LuuLai" runat="server" Text="Lưu lại" OnClick="btn_LuuLai_Click" />
</asp:Content>
