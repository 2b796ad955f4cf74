/*
 * Drives the admin site's content pages: the footer, the ads by key, the static pages, the
 * price-list upload, online support, partners and contact messages. Each test tags its text with
 * the string from TrangWeb.Ma. It then looks for that tag in the returned pages and in the tables
 * read through web.Sql.
 */
using Xunit;

[Collection("Site")]
public class NoiDungTests(TrangWeb web)
{

    [Fact]
    public void CuoiTrang_SuaLuu_HuyBo()
    {
        string ma = TrangWeb.Ma();
        Assert.Equal("/src/SuaCuoiTrang.aspx", web.Gui(web.Mo("CuoiTrang.aspx"), new() { ["btnSua"] = "Sửa" }).ChuyenDen);
        // The HTML is posted as typed, and the check after the redirect expects it back unescaped
        // on the footer page.
        var trang = web.Gui(web.Mo("SuaCuoiTrang.aspx"), new() { ["txt_ThongTinChiTiet"] = $"<b>{ma}</b>", ["btnLuuLai"] = "Lưu lại" });
        Assert.Equal("/src/CuoiTrang.aspx", trang.ChuyenDen);
        Assert.Contains($"<b>{ma}</b>", web.Mo("CuoiTrang.aspx").Html);
        // Hủy bỏ with other text must leave the saved footer unchanged, as the reopened edit box
        // shows.
        trang = web.Gui(web.Mo("SuaCuoiTrang.aspx"), new() { ["txt_ThongTinChiTiet"] = "bỏ", ["btnHuyBo"] = "Hủy bỏ" });
        Assert.Equal(("/src/CuoiTrang.aspx", $"<b>{ma}</b>"), (trang.ChuyenDen, web.Mo("SuaCuoiTrang.aspx").GiaTri("txt_ThongTinChiTiet")));
    }

    [Fact]
    public void QuangCao_TieuDeTheoKhoa_SuaQuangCao()
    {
        string ma = TrangWeb.Ma();
        Assert.True(web.Mo("QuangCao.aspx?ten=QuangCaoTrai").Co("Quảng cáo trái"));
        // Without ?ten=, both the ad page and its edit page send the user to Default.aspx.
        Assert.Equal("/src/Default.aspx", web.Mo("QuangCao.aspx").ChuyenDen);
        Assert.Equal("/src/Default.aspx", web.Mo("SuaQuangCao.aspx").ChuyenDen);
        var trang = web.Mo("QuangCao.aspx?ten=QuangCaoPhai");
        // The right ad shows its own title and not the left ad's heading.
        Assert.True(trang.Co("Quảng cáo phải") && !trang.Co("Quảng cáo trái</h2>"));
        Assert.Equal("/src/SuaQuangCao.aspx?ten=QuangCaoPhai", web.Gui(trang, new() { ["btnSua"] = "Sửa" }).ChuyenDen);

        trang = web.Gui(web.Mo("SuaQuangCao.aspx?ten=QuangCaoPhai"), new() { ["txt_ThongTinChiTiet"] = $"<i>{ma}</i>", ["btnLuuLai"] = "Lưu lại" });
        Assert.Equal("/src/QuangCao.aspx?ten=QuangCaoPhai", trang.ChuyenDen);
        Assert.Contains($"<i>{ma}</i>", web.Mo("QuangCao.aspx?ten=QuangCaoPhai").Html);
        // Saving one key leaves the other ad untouched.
        Assert.DoesNotContain(ma, web.Mo("QuangCao.aspx?ten=QuangCaoTrai").Html);
        trang = web.Gui(web.Mo("SuaQuangCao.aspx?ten=QuangCaoPhai"), new() { ["txt_ThongTinChiTiet"] = "bỏ", ["btnHuyBo"] = "Hủy bỏ" });
        // Cancel goes back to the same key and keeps the text saved before.
        Assert.Equal(("/src/QuangCao.aspx?ten=QuangCaoPhai", $"<i>{ma}</i>"), (trang.ChuyenDen, web.Mo("SuaQuangCao.aspx?ten=QuangCaoPhai").GiaTri("txt_ThongTinChiTiet")));
    }

    [Fact]
    public void TrangDong_SuaTrangDong()
    {
        string ma = TrangWeb.Ma();
        var trang = web.Mo("TrangDong.aspx?ten=GioiThieu");
        Assert.True(trang.Co("Giới thiệu"));
        // As with the ads, a missing ?ten= sends both pages to Default.aspx.
        Assert.Equal("/src/Default.aspx", web.Mo("TrangDong.aspx").ChuyenDen);
        Assert.Equal("/src/Default.aspx", web.Mo("SuaTrangDong.aspx").ChuyenDen);
        Assert.Equal("/src/SuaTrangDong.aspx?ten=GioiThieu", web.Gui(trang, new() { ["btnSua"] = "Sửa" }).ChuyenDen);
        trang = web.Gui(web.Mo("SuaTrangDong.aspx?ten=GioiThieu"), new() { ["txt_ThongTinChiTiet"] = $"<p>{ma}</p>", ["btnLuuLai"] = "Lưu lại" });
        Assert.Equal("/src/TrangDong.aspx?ten=GioiThieu", trang.ChuyenDen);
        Assert.Contains($"<p>{ma}</p>", web.Mo("TrangDong.aspx?ten=GioiThieu").Html);
        // Cancel on the edit page returns to the same static page.
        Assert.Equal("/src/TrangDong.aspx?ten=GioiThieu", web.Gui(web.Mo("SuaTrangDong.aspx?ten=GioiThieu"), new() { ["btnHuyBo"] = "Hủy bỏ" }).ChuyenDen);
    }

    [Fact]
    public void Baogiao_TaiLen_GiuMotBangGia_GioHH()
    {
        // Each upload posts a 40000-byte file of zeros under the given name.
        Trang TaiLen(string ten) => web.Gui(web.Mo("Baogiao.aspx"), new() { ["btnUpload"] = "Tải lên" }, tep: (ten, new byte[40000]));
        Assert.Equal("/src/Baogiao.aspx", TaiLen("bang-gia-1.xls").ChuyenDen);
        Assert.True(web.Mo("Baogiao.aspx").Co("bang-gia-1.xls"));
        TaiLen("bang-gia-2.xls");
        string thuMuc = Path.Combine(web.ThuMuc, "baogia");
        // The second upload replaces the first, so only bang-gia-2.xls is left in the baogia
        // folder.
        Assert.Equal(new[] { "bang-gia-2.xls" }, Directory.GetFiles(thuMuc).Select(Path.GetFileName));
        // Sets the file's write time to known values so the page can be checked for it in
        // day/month/year hour:minute form.
        File.SetLastWriteTime(Path.Combine(thuMuc, "bang-gia-2.xls"), new DateTime(2026, 5, 4, 14, 30, 0));
        var trang = web.Mo("Baogiao.aspx");
        Assert.True(trang.Co("bang-gia-2.xls") && trang.Co("04/05/2026 14:30"));
    }

    [Fact]
    public void HoTroTrucTuyen_ThemSuaHuyXoa()
    {
        string ten = "Người " + TrangWeb.Ma();
        var trang = web.Gui(web.Mo("HoTroTrucTuyen.aspx"), new() { ["txt_Ten"] = ten, ["txt_ChucVu"] = "Bán hàng", ["txtYahoo"] = "nick", ["txtDienThoai"] = "0901", ["btn_LuuLai"] = "Lưu lại" });
        Assert.True(trang.Co("Thêm mới thành công!") && trang.Co(ten));
        // The new row's ID is found by its tagged name for the postbacks that follow.
        string id = web.Sql($"select ID from HoTroTrucTuyen where Ten = '{ten}'");
        // Posts sua_HTTT with the ID as its argument, which loads that contact into the form.
        trang = web.Gui(trang, new(), "sua_HTTT", id);
        Assert.Equal((ten, "nick", "0901"), (trang.GiaTri("txt_Ten"), trang.GiaTri("txtYahoo"), trang.GiaTri("txtDienThoai")));
        // Only the position is sent; the expected row keeps the name, with the two columns joined
        // by |.
        trang = web.Gui(trang, new() { ["txt_ChucVu"] = "Kỹ thuật", ["btn_LuuLai"] = "Lưu lại" });
        Assert.True(trang.Co("Sửa thành công!"));
        Assert.Equal($"{ten}|Kỹ thuật", web.Sql($"select Ten, ChucVu from HoTroTrucTuyen where ID = {id}"));
        // Hủy bỏ after opening an edit empties the form.
        Assert.Equal("", web.Gui(web.Gui(trang, new(), "sua_HTTT", id), new() { ["btn_HuyBo"] = "Hủy bỏ" }).GiaTri("txt_Ten"));
        web.Gui(trang, new(), "xoa_HTTT", id);
        Assert.Equal("0", web.Sql($"select count(*) from HoTroTrucTuyen where ID = {id}"));
    }

    [Fact]
    public void DoiTac_CoLogo_KhongLogo_Sua_XoaAnh_Xoa()
    {
        string ma = TrangWeb.Ma();
        var trang = web.Gui(web.Mo("DoiTac.aspx"), new() { ["btnUpload"] = "Tải ảnh lên" }, tep: ("logo.png", TrangWeb.Anh));
        // The stored logo name is taken from the thumbnail path in the returned HTML.
        string anh = System.Text.RegularExpressions.Regex.Match(trang.Html, "images/doitac/thumb/([^\"]+)").Groups[1].Value;
        string lon = Path.Combine(web.ThuMuc, "images/doitac", anh), nho = Path.Combine(web.ThuMuc, "images/doitac/thumb", anh);
        // Rong of the large copy and of the thumbnail must be 220 and 150.
        Assert.Equal((220, 150), (TrangWeb.Rong(lon), TrangWeb.Rong(nho)));
        trang = web.Gui(trang, new() { ["txt_Ten"] = "Có " + ma, ["txtWebsite"] = "a.vn", ["txtSTT"] = "1", ["btn_LuuLai"] = "Lưu lại" });
        Assert.True(trang.Co("Thêm mới thành công!"));
        // The second partner is saved without a new upload. The expected output pairs the first
        // row's Anh with 1, meaning the second row's Anh is null, one statement per line.
        trang = web.Gui(trang, new() { ["txt_Ten"] = "Không " + ma, ["txtSTT"] = "2", ["btn_LuuLai"] = "Lưu lại" });
        Assert.Equal($"{anh}\n1", web.Sql($"select Anh from DoiTac where Ten = 'Có {ma}'; select Anh is null from DoiTac where Ten = 'Không {ma}'"));

        string id = web.Sql($"select ID from DoiTac where Ten = 'Có {ma}'");
        trang = web.Gui(trang, new(), "sua_DT", id);
        Assert.Equal(("Có " + ma, "a.vn", "1"), (trang.GiaTri("txt_Ten"), trang.GiaTri("txtWebsite"), trang.GiaTri("txtSTT")));
        trang = web.Gui(trang, new() { ["btn_XoaAnh"] = "Xóa ảnh" });
        // Xóa ảnh removes both the large file and the thumbnail at once.
        Assert.False(File.Exists(lon) || File.Exists(nho));
        trang = web.Gui(trang, new() { ["txtSTT"] = "5", ["btn_LuuLai"] = "Lưu lại" });
        Assert.True(trang.Co("Sửa thành công!"));
        // After saving, SoThuTu is 5 and Anh is empty.
        Assert.Equal("5|", web.Sql($"select SoThuTu, Anh from DoiTac where ID = {id}"));
        web.Gui(trang, new(), "xoa_DT", id);
        Assert.Equal("0", web.Sql($"select count(*) from DoiTac where ID = {id}"));
    }

    [Fact]
    public void LienHe_PhanTrang_Xoa()
    {
        string ma = TrangWeb.Ma();
        // Sixteen messages one minute apart, so their times set the order.
        for (int i = 1; i <= 16; i++)
            web.Sql($"insert into LienHe (HoTen, Email, DienThoai, NoiDung, NgayGui) values ('H{i:00} {ma}', 'a@b.vn', '09', 'ND', '2030-01-01 10:{i:00}:00')");
        var trang = web.Mo("LienHe.aspx");
        // Page 1 holds the 15 newest, H16 down to H02, and H01 is left for page 2.
        Assert.True(trang.Co("H16 " + ma) && trang.Co("H02 " + ma) && !trang.Co("H01 " + ma));
        trang = web.Gui(trang, new(), "PageIndex", "2");
        Assert.True(trang.Co("H01 " + ma) && !trang.Co("H16 " + ma));
        string id = web.Sql($"select ID from LienHe where HoTen = 'H16 {ma}'");
        // Deleting from page 2 by ID removes the row from the table.
        Assert.False(web.Gui(trang, new(), "xoa_LH", id).Co("H16 " + ma));
        Assert.Equal("0", web.Sql($"select count(*) from LienHe where ID = {id}"));
    }
}
