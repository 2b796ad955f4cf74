<%@ Page Language="C#" MasterPageFile="~/src/MasterPage.master" AutoEventWireup="true" CodeBehind="DoiTac.aspx.cs" Inherits="quantri_DoiTac" Title="Đối tác" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Đối tác</h2>
    <p>Tên đối tác: <asp:TextBox ID="txt_Ten" runat="server" />
        <asp:RequiredFieldValidator ID="rfv_Ten" runat="server" ControlToValidate="txt_Ten" ErrorMessage="Hãy nhập tên đối tác" /></p>
    <p>Logo: <asp:Image ID="img_Anh" runat="server" />
        <asp:FileUpload ID="ful_Anh" runat="server" />
        <asp:Button ID="btnUpload" runat="server" Text="Tải ảnh lên" OnClick="btnUpload_Click" CausesValidation="false" />
        <asp:Button ID="btn_XoaAnh" runat="server" Text="Xóa ảnh" OnClick="btn_XoaAnh_Click" CausesValidation="false" Visible="false" /></p>
    <p>Website: <asp:TextBox ID="txtWebsite" runat="server" /></p>
    <p>Thứ tự: <asp:TextBox ID="txtSTT" runat="server" />
        <asp:RequiredFieldValidator ID="rfv_STT" runat="server" ControlToValidate="txtSTT" ErrorMessage="Hãy nhập thứ tự" Display="Dynamic" />
        <asp:RegularExpressionValidator ID="rev_STT" runat="server" ControlToValidate="txtSTT" ValidationExpression="\d{1,9}" ErrorMessage="Thứ tự chỉ gồm chữ số" /></p>
    <asp:Button ID="btn_LuuLai" runat="server" Text="Lưu lại" OnClick="btn_LuuLai_Click" />
    <asp:Button ID="btn_HuyBo" runat="server" Text="Hủy bỏ" OnClick="btn_HuyBo_Click" CausesValidation="false" />
    <asp:Literal ID="ltlMessage" runat="server" />
    <asp:Repeater ID="rpt_DT" runat="server">
        <HeaderTemplate><table border="1"><tr><th>Logo</th><th>Tên đối tác</th><th>Website</th><th>Thứ tự</th><th></th></tr></HeaderTemplate>
        <ItemTemplate><tr><td><%# Eval("Anh") == null ? "" : "<img src=\"../images/doitac/thumb/" + Eval("Anh") + "\" alt=\"\" />" %></td>
            <td><%# Eval("Ten") %></td><td><%# Eval("Website") %></td><td><%# Eval("SoThuTu") %></td>
            <td><a href="javascript:__doPostBack('sua_DT','<%# Eval("ID") %>')">Sửa</a>
                <a href="javascript:__doPostBack('xoa_DT','<%# Eval("ID") %>')" onclick="return confirm('Xóa đối tác này?');">Xóa</a></td></tr></ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
</asp:Content>
