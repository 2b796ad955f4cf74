<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="LoaiTinTuc.aspx.cs" Inherits="quantri_LoaiTinTuc" Title="Loại tin tức" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Loại tin tức</h2>
    <p>Tên loại: <asp:TextBox ID="txt_TenLoai" runat="server" />
        <asp:RequiredFieldValidator ID="rfv_TenLoai" runat="server" ControlToValidate="txt_TenLoai" ErrorMessage="Hãy nhập tên loại" /></p>
    <asp:Button ID="btn_LuuLai" runat="server" Text="Lưu lại" OnClick="btn_LuuLai_Click" />
    <asp:Button ID="btn_HuyBo" runat="server" Text="Hủy bỏ" OnClick="btn_HuyBo_Click" CausesValidation="false" />
    <asp:Literal ID="ltlMessage" runat="server" />
    <asp:Repeater ID="rpt_LTT" runat="server">
        <HeaderTemplate><table border="1"><tr><th>Tên loại</th><th></th></tr></HeaderTemplate>
        <ItemTemplate><tr><td><%# Eval("Ten") %></td>
            <td><a href="javascript:__doPostBack('sua_LTT','<%# Eval("ID") %>')">Sửa</a>
                <a href="javascript:__doPostBack('xoa_LTT','<%# Eval("ID") %>')" onclick="return confirm('Xóa loại này?');">Xóa</a></td></tr></ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
</asp:Content>
