<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="LoaiSanPham.aspx.cs" Inherits="quantri_LoaiSanPham" Title="Loại sản phẩm" %>
<%@ Register Src="~/usercontrols/PhanTrang.ascx" TagName="PhanTrang" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Loại sản phẩm</h2>
    <p>Tên loại: <asp:TextBox ID="txt_TieuDe" runat="server" />
        <asp:RequiredFieldValidator ID="rfv_TieuDe" runat="server" ControlToValidate="txt_TieuDe" ErrorMessage="Hãy nhập tên loại" /></p>
    <p>Mô tả: <asp:TextBox ID="txt_MoTa" runat="server" TextMode="MultiLine" /></p>
    <p>Nhóm: <asp:DropDownList ID="ddl_NLSP" runat="server" DataTextField="TieuDe" DataValueField="ID" OnDataBound="ddl_NLSP_DataBound" />
        <asp:RequiredFieldValidator ID="rfv_NLSP" runat="server" ControlToValidate="ddl_NLSP" ErrorMessage="Hãy chọn nhóm" /></p>
    <p>Thứ tự: <asp:TextBox ID="txt_ThuTu" runat="server" />
        <asp:RequiredFieldValidator ID="rfv_ThuTu" runat="server" ControlToValidate="txt_ThuTu" ErrorMessage="Hãy nhập thứ tự" Display="Dynamic" />
        <asp:RegularExpressionValidator ID="rev_ThuTu" runat="server" ControlToValidate="txt_ThuTu" ValidationExpression="\d{1,4}" ErrorMessage="Thứ tự chỉ gồm chữ số" /></p>
    <asp:Button ID="btn_LuuLai" runat="server" Text="Lưu lại" OnClick="btn_LuuLai_Click" />
    <asp:Button ID="btn_HuyBo" runat="server" Text="Hủy bỏ" OnClick="btn_HuyBo_Click" CausesValidation="false" />
    <asp:Literal ID="ltlMessage" runat="server" />
    <p>Lọc theo nhóm: <asp:DropDownList ID="ddl_Filter_NLSP" runat="server" AutoPostBack="true" DataTextField="TieuDe" DataValueField="ID"
        OnDataBound="ddl_Filter_NLSP_DataBound" OnSelectedIndexChanged="ddl_Filter_NLSP_SelectedIndexChanged" /></p>
    <asp:Repeater ID="rpt_DS_LSP" runat="server">
        <HeaderTemplate><table border="1"><tr><th>Tên loại</th><th>Mô tả</th><th>Thứ tự</th><th></th></tr></HeaderTemplate>
        <ItemTemplate><tr><td><%# Eval("TieuDe") %></td><td><%# Eval("MoTa") %></td><td><%# Eval("SoThuTu") %></td>
            <td><a href="javascript:__doPostBack('sua_LSP','<%# Eval("ID") %>')">Sửa</a>
                <a href="javascript:__doPostBack('xoa_LSP','<%# Eval("ID") %>')" onclick="return confirm('Xóa loại này?');">Xóa</a></td></tr></ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <uc:PhanTrang ID="control_PhanTrang" runat="server" />
</asp:Content>
