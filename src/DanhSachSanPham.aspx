<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="DanhSachSanPham.aspx.cs" Inherits="quantri_DanhSachSanPham" Title="Danh sách sản phẩm" %>
<%@ Register Src="~/usercontrols/PhanTrang.ascx" TagName="PhanTrang" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Danh sách sản phẩm</h2>
    <p>Nhóm: <asp:DropDownList ID="ddl_NLSP" runat="server" AutoPostBack="true" DataTextField="TieuDe" DataValueField="ID"
            OnSelectedIndexChanged="ddl_NLSP_SelectedIndexChanged" OnDataBound="ddl_NLSP_DataBound" OnPreRender="ddl_NLSP_PreRender" />
        Loại: <asp:DropDownList ID="ddl_LSP" runat="server" AutoPostBack="true" DataTextField="TieuDe" DataValueField="ID"
            OnSelectedIndexChanged="ddl_LSP_SelectedIndexChanged" OnDataBound="ddl_LSP_DataBound" OnPreRender="ddl_LSP_PreRender" />
        <a href="ThemMoiSanPham.aspx">Thêm mới sản phẩm</a></p>
    <asp:Repeater ID="rpt_DS_SanPham" runat="server">
        <HeaderTemplate><table border="1"><tr><th>Ảnh</th><th>Tên sản phẩm</th><th>Giá bán</th><th></th></tr></HeaderTemplate>
        <ItemTemplate><tr><td><img src="../images/sanpham/thumb/<%# Eval("AnhDaiDien") %>" width="60" alt="" /></td>
            <td><a href="ChiTietSanPham.aspx?ID=<%# Eval("ID") %>"><%# Eval("Ten") %></a></td><td><%# Eval("GiaBan", "{0:#,0}") %></td>
            <td><a href="javascript:__doPostBack('sua_SP','<%# Eval("ID") %>')">Sửa</a>
                <a href="javascript:__doPostBack('xoa_SP','<%# Eval("ID") %>')" onclick="return confirm('Xóa sản phẩm này?');">Xóa</a></td></tr></ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <uc:PhanTrang ID="control_PhanTrang" runat="server" />
</asp:Content>
