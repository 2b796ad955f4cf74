<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="NhomLoaiSanPham.aspx.cs" Inherits="quantri_NhomLoaiSanPham" Title="Nhóm loại sản phẩm" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Nhóm loại sản phẩm</h2>
    <p>Tên nhóm: <asp:TextBox ID="txt_TenNhom" runat="server" />
        <asp:RequiredFieldValidator ID="rfv_TenNhom" runat="server" ControlToValidate="txt_TenNhom" ErrorMessage="Hãy nhập tên nhóm" /></p>
    <p>Mô tả: <asp:TextBox ID="txt_MoTa" runat="server" TextMode="MultiLine" /></p>
    <p>Thứ tự: <asp:TextBox ID="txtSTT" runat="server" />
        <asp:RequiredFieldValidator ID="rfv_STT" runat="server" ControlToValidate="txtSTT" ErrorMessage="Hãy nhập thứ tự" Display="Dynamic" />
        <asp:RegularExpressionValidator ID="rev_STT" runat="server" ControlToValidate="txtSTT" ValidationExpression="\d{1,4}" ErrorMessage="Thứ tự chỉ gồm chữ số" /></p>
    <asp:Button ID="btn_LuuLai" runat="server" Text="Lưu lại" OnClick="btn_LuuLai_Click" />
    <asp:Button ID="btn_HuyBo" runat="server" Text="Hủy bỏ" OnClick="btn_HuyBo_Click" CausesValidation="false" />
    <asp:Literal ID="ltlMessage" runat="server" />
    <asp:Repeater ID="rpt_NLSP" runat="server">
        <HeaderTemplate><table border="1"><tr><th>Tên nhóm</th><th>Mô tả</th><th>Thứ tự</th><th></th></tr></HeaderTemplate>
        <ItemTemplate><tr><td><%# Eval("TieuDe") %></td><td><%# Eval("MoTa") %></td><td><%# Eval("SoThuTu") %></td>
            <td><a href="LoaiSanPham.aspx?NLSP_ID=<%# Eval("ID") %>">Các loại</a>
                <a href="javascript:__doPostBack('sua_NLSP','<%# Eval("ID") %>')">Sửa</a>
                <a href="javascript:__doPostBack('xoa_NLSP','<%# Eval("ID") %>')" onclick="return confirm('Xóa nhóm này?');">Xóa</a></td></tr></ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
</asp:Content>
