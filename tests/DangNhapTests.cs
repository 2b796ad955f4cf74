/*
 * Checks login, the guard on admin pages and the password change through the TrangWeb shared by
 * the Site collection, whose tests xUnit runs one at a time.
 */
using Xunit;

[Collection("Site")]
public class DangNhapTests(TrangWeb web)
{
    [Fact]
    public void DangNhap_SaiMatKhau_ODaiTrangDangNhap_DungMatKhau_VaoTrangQuanTri()
    {
        // A wrong password gives an OK response that stays on the login page with its error
        // message instead of a redirect.
        var (_, sai) = web.DangNhap("admin", "khongdung");
        Assert.Equal(System.Net.HttpStatusCode.OK, sai.Ma);
        Assert.True(sai.Co("Tên đăng nhập hoặc mật khẩu không đúng!"));

        var (may, dung) = web.DangNhap("admin", TrangWeb.MatKhau);
        Assert.Equal("/src/Default.aspx", dung.ChuyenDen);
        Assert.EndsWith("/src/DanhSachSanPham.aspx", web.Mo(may, "Default.aspx").ChuyenDen);
    }

    [Fact]
    public void KhachChuaDangNhap_BiChuyenVeTrangDangNhap()
    {
        // A fresh client carries no login cookie, and with redirects turned off the test sees the
        // redirect to the login page itself.
        var trang = web.Mo(new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }), "NhomLoaiSanPham.aspx");
        Assert.Contains("/Login.aspx?ReturnUrl=", trang.ChuyenDen);
    }

    [Fact]
    public void DoiMatKhau_SaiMatKhauCu_KhongDoi_DungMatKhauCu_DangNhapBangMatKhauMoi()
    {
        var (may, _) = web.DangNhap("admin", TrangWeb.MatKhau);
        Trang DoiMatKhau(string cu, string moi) => web.Gui(may, web.Mo(may, "DoiMatKhau.aspx"),
            new() { ["txtOldPassword"] = cu, ["txtNewPassword"] = moi, ["txtConfirmPassword"] = moi, ["btnChangePass"] = "Đổi mật khẩu" });

        // A wrong old password leaves the password as it was, so the next login with the old one
        // still succeeds.
        Assert.True(DoiMatKhau("khongdung", "matkhaumoi1").Co("Mật khẩu cũ không khớp!"));
        Assert.Equal("/src/Default.aspx", web.DangNhap("admin", TrangWeb.MatKhau).Item2.ChuyenDen);

        Assert.True(DoiMatKhau(TrangWeb.MatKhau, "matkhaumoi1").Co("Thay đổi mật khẩu thành công"));
        Assert.Equal("/src/Default.aspx", web.DangNhap("admin", "matkhaumoi1").Item2.ChuyenDen);
        // After the change, the old password no longer gives a redirect.
        Assert.Null(web.DangNhap("admin", TrangWeb.MatKhau).Item2.ChuyenDen);
        // Sets the password back so later tests can still log in with TrangWeb.MatKhau.
        DoiMatKhau("matkhaumoi1", TrangWeb.MatKhau);
    }
}
