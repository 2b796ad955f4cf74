<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="DanhSachTinTuc.aspx.cs" Inherits="quantri_DanhSachTinTuc" Title="Danh sách tin tức" %>
<%@ Register Src="~/usercontrols/PhanTrang.ascx" TagName="PhanTrang" TagPrefix="uc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Danh sách tin tức</h2>
    <p>Loại tin: <asp:DropDownList ID="ddl_LTT" runat="server" AutoPostBack="true" DataTextField="Ten" DataValueField="ID"
            OnSelectedIndexChanged="ddl_LTT_SelectedIndexChanged" OnDataBound="ddl_LTT_DataBound" />
        <a href="ThemMoiTinTuc.aspx">Thêm mới tin tức</a></p>
    <asp:Repeater ID="rpt_DS_TinTuc" runat="server">
        <HeaderTemplate><table border="1"><tr><th>Tiêu đề</th><th>Giới thiệu</th><th></th></tr></HeaderTemplate>
        <ItemTemplate><tr><td><a href="ChiTietTinTuc.aspx?ID=<%# Eval("ID") %>"><%# Eval("TieuDe") %></a></td><td><%# Eval("GioiThieu") %></td>
            <td><a href="javascript:__doPostBack('sua_TT','<%# Eval("ID") %>')">Sửa</a>
                <a href="javascript:__doPostBack('xoa_TT','<%# Eval("ID") %>')" onclick="return confirm('Xóa tin này?');">Xóa</a></td></tr></ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
    <uc:PhanTrang ID="control_PhanTrang" runat="server" />
</asp:Content>
