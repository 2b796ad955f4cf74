/*
 * Exercises the news admin pages end to end through the shared TrangWeb fixture. That fixture is
 * one running site, one database and one signed-in admin client for every test in the "Site"
 * collection, so each test tags its rows with a fresh TrangWeb.Ma() code. Rows are either seeded
 * straight into SQLite through web.Sql/web.Them or created by posting forms with web.Gui. Results
 * are then checked in the returned HTML, in the redirect target (redirects are not followed) and
 * in the database or image files.
 */
using Xunit;

[Collection("Site")]
public class TinTucTests(TrangWeb web)
{
    /// <summary>
    /// Inserts a news row directly, by default in category 1 with noimage.jpg, and returns its new
    /// ID.
    /// </summary>
    long Tin(string tieuDe, long loai = 1) => web.Them($"insert into TinTuc (TieuDe, LoaiTin_ID, Anh) values ('{tieuDe}', {loai}, 'noimage.jpg')");
    /// <summary>
    /// The full-size and thumbnail paths of an uploaded image inside the site's temporary copy.
    /// </summary>
    string[] Anh(string anh) => new[] { Path.Combine(web.ThuMuc, "images/TinTuc", anh), Path.Combine(web.ThuMuc, "images/TinTuc/thumb", anh) };

    [Fact]
    public void LoaiTinTuc_ThemSuaHuyXoa()
    {
        string ten = "Loại " + TrangWeb.Ma();
        var trang = web.Gui(web.Mo("LoaiTinTuc.aspx"), new() { ["txt_TenLoai"] = ten, ["btn_LuuLai"] = "Lưu lại" });
        Assert.True(trang.Co("Thêm mới thành công!") && trang.Co(ten));
        string id = web.Sql($"select ID from LoaiTinTuc where Ten = '{ten}'");
        // Posts back with __EVENTTARGET sua_LTT and the row ID as argument, which loads that
        // category into the edit box.
        trang = web.Gui(trang, new(), "sua_LTT", id);
        Assert.Equal(ten, trang.GiaTri("txt_TenLoai"));
        trang = web.Gui(trang, new() { ["txt_TenLoai"] = ten + " sửa", ["btn_LuuLai"] = "Lưu lại" });
        Assert.True(trang.Co("Sửa thành công!") && trang.Co(ten + " sửa"));
        // Loading the row for editing and then pressing cancel must leave the name box empty
        // again.
        Assert.Equal("", web.Gui(web.Gui(trang, new(), "sua_LTT", id), new() { ["btn_HuyBo"] = "Hủy bỏ" }).GiaTri("txt_TenLoai"));
        web.Gui(trang, new(), "xoa_LTT", id);
        Assert.Equal("0", web.Sql($"select count(*) from LoaiTinTuc where ID = {id}"));
    }

    [Fact]
    public void DanhSachTinTuc_MoiNhatTruoc_LocTheoLoai_PhanTrang_XoaSua()
    {
        string ma = TrangWeb.Ma();
        long loai = web.Them($"insert into LoaiTinTuc (Ten) values ('Loại {ma}')");
        long cu = Tin("Cũ " + ma, loai);
        // These sixteen newer rows (fifteen here plus moi) push cu, the oldest, off the first
        // page.
        for (int i = 1; i <= 15; i++) Tin($"T{i:00} {ma}");
        long moi = Tin("Mới " + ma);
        var trang = web.Mo("DanhSachTinTuc.aspx");
        Assert.True(trang.Html.IndexOf("Mới " + ma) < trang.Html.IndexOf("T15 " + ma) && !trang.Co("Cũ " + ma));
        // Same call the pager's links make: target PageIndex, argument the page number.
        Assert.True(web.Gui(trang, new(), "PageIndex", "2").Co("Cũ " + ma));

        // Choosing a category posts back with the dropdown itself as event target, which filters
        // the list.
        trang = web.Gui(trang, new() { ["ddl_LTT"] = loai.ToString() }, "ddl_LTT");
        Assert.True(trang.Co("Cũ " + ma) && !trang.Co("Mới " + ma));
        // Paging while filtered must keep the filter, so moi (category 1) stays hidden.
        Assert.False(web.Gui(trang, new(), "PageIndex", "1").Co("Mới " + ma));
        // The empty value clears the filter.
        trang = web.Gui(trang, new() { ["ddl_LTT"] = "" }, "ddl_LTT");
        Assert.True(trang.Co("Mới " + ma));

        // ChuyenDen is the Location header, because the client does not follow redirects.
        Assert.Equal("/src/SuaTinTuc.aspx?ID=" + moi, web.Gui(trang, new(), "sua_TT", moi.ToString()).ChuyenDen);
        Assert.False(web.Gui(trang, new(), "xoa_TT", moi.ToString()).Co("Mới " + ma));
        Assert.Equal("0", web.Sql($"select count(*) from TinTuc where ID = {moi}"));
    }

    [Fact]
    public void ThemMoiTinTuc_AnhHaiCo_XoaAnh_LuuNoImage_MoChiTiet()
    {
        string ma = TrangWeb.Ma();
        // The upload is sent as multipart, in the form's file field.
        var trang = web.Gui(web.Mo("ThemMoiTinTuc.aspx"), new() { ["txt_ThongTinChiTiet"] = "<p>Nội dung</p>", ["btnUpload"] = "Tải ảnh lên" }, tep: ("a.png", TrangWeb.Anh));
        // The site names the stored file itself, so its name is read back from the thumbnail URL.
        string anh = System.Text.RegularExpressions.Regex.Match(trang.Html, "images/TinTuc/thumb/([^\"]+)").Groups[1].Value;
        // A PNG's width is read at byte offset 16: the full image is scaled to 540 wide and the
        // thumbnail to 150.
        Assert.Equal((540, 150), (TrangWeb.Rong(Anh(anh)[0]), TrangWeb.Rong(Anh(anh)[1])));
        // The body text must survive the upload postback.
        Assert.Equal("<p>Nội dung</p>", trang.GiaTri("txt_ThongTinChiTiet"));

        trang = web.Gui(trang, new() { ["btn_XoaAnh"] = "Xóa ảnh" });
        Assert.False(File.Exists(Anh(anh)[0]) || File.Exists(Anh(anh)[1]));
        trang = web.Gui(trang, new() { ["txt_TieuDe"] = "Tin " + ma, ["txt_GioiThieu"] = "GT", ["btn_LuuLai"] = "Lưu lại" });
        string id = web.Sql($"select ID from TinTuc where TieuDe = 'Tin {ma}'");
        Assert.Equal("/src/ChiTietTinTuc.aspx?ID=" + id, trang.ChuyenDen);
        // sqlite3 prints columns joined by "|". The image was deleted, so noimage.jpg is stored,
        // and no category was chosen, so it is 1.
        Assert.Equal("GT|noimage.jpg|<p>Nội dung</p>|1", web.Sql($"select GioiThieu, Anh, ChiTiet, LoaiTin_ID from TinTuc where ID = {id}"));
    }

    [Fact]
    public void ChiTiet_Sua_PhanLoai_TinTuc()
    {
        string ma = TrangWeb.Ma();
        long loai = web.Them($"insert into LoaiTinTuc (Ten) values ('Loại {ma}')");
        var tao = web.Gui(web.Mo("ThemMoiTinTuc.aspx"), new() { ["btnUpload"] = "Tải ảnh lên" }, tep: ("a.png", TrangWeb.Anh));
        tao = web.Gui(tao, new() { ["txt_TieuDe"] = "Tin " + ma, ["txt_GioiThieu"] = "GT " + ma, ["txt_ThongTinChiTiet"] = "<b>CT</b>", ["btn_LuuLai"] = "Lưu lại" });
        // The new ID is taken from the redirect's query string.
        string id = tao.ChuyenDen.Split('=')[1], anh = web.Sql($"select Anh from TinTuc where ID = {id}");

        var trang = web.Mo(tao.ChuyenDen);
        Assert.True(trang.Co("Tin " + ma) && trang.Co("GT " + ma) && trang.Co("<b>CT</b>") && trang.Html.Contains("images/TinTuc/" + anh));
        Assert.Equal("/src/SuaTinTuc.aspx?ID=" + id, web.Gui(trang, new() { ["btn_Sua"] = "Sửa" }).ChuyenDen);
        Assert.Equal("/src/PhanLoaiTinTuc.aspx?ID=" + id, web.Gui(trang, new() { ["btnPhanLoaiTinTuc"] = "Phân loại" }).ChuyenDen);
        Assert.Equal("/src/DanhSachTinTuc.aspx", web.Gui(trang, new() { ["btnQuayLai"] = "Quay lại" }).ChuyenDen);
        // Without an ID both pages send the user back to the list.
        Assert.Equal("/src/DanhSachTinTuc.aspx", web.Mo("ChiTietTinTuc.aspx").ChuyenDen);
        Assert.Equal("/src/DanhSachTinTuc.aspx", web.Mo("PhanLoaiTinTuc.aspx").ChuyenDen);

        trang = web.Mo("PhanLoaiTinTuc.aspx?ID=" + id);
        // A new item starts in category 1.
        Assert.True(trang.Co("Tin " + ma) && trang.Co("Loại " + ma) && trang.GiaTri("ddl_LTT") == "1");
        Assert.Equal("/src/ChiTietTinTuc.aspx?ID=" + id, web.Gui(trang, new() { ["ddl_LTT"] = loai.ToString(), ["btn_LuuLai"] = "Lưu lại" }).ChuyenDen);

        trang = web.Mo("SuaTinTuc.aspx?ID=" + id);
        Assert.Equal(("Tin " + ma, "GT " + ma, "<b>CT</b>"), (trang.GiaTri("txt_TieuDe"), trang.GiaTri("txt_GioiThieu"), trang.GiaTri("txt_ThongTinChiTiet")));
        // Deleting the image and then cancelling must leave the stored image unchanged.
        web.Gui(web.Gui(trang, new() { ["btn_XoaAnh"] = "Xóa ảnh" }), new() { ["btn_HuyBo"] = "Hủy bỏ" });
        Assert.Equal("noimage.jpg", web.Sql($"select Anh from TinTuc where ID = {id}"));
        // Reuses the edit page loaded above, so this delete and upload start from its original
        // form.
        trang = web.Gui(web.Gui(trang, new() { ["btn_XoaAnh"] = "Xóa ảnh" }), new() { ["btnUpload"] = "Tải ảnh lên" }, tep: ("b.png", TrangWeb.Anh));
        Assert.Equal("/src/ChiTietTinTuc.aspx?ID=" + id, web.Gui(trang, new() { ["txt_TieuDe"] = "Sửa " + ma, ["btn_LuuLai"] = "Lưu lại" }).ChuyenDen);
        string anhMoi = web.Sql($"select Anh from TinTuc where ID = {id}");
        Assert.Equal($"Sửa {ma}|{loai}", web.Sql($"select TieuDe, LoaiTin_ID from TinTuc where ID = {id}"));
        // Saving a new image removes the previous file.
        Assert.True(anhMoi != anh && File.Exists(Anh(anhMoi)[0]) && !File.Exists(Anh(anh)[0]));
        Assert.Equal("/src/DanhSachTinTuc.aspx", web.Gui(web.Mo("SuaTinTuc.aspx?ID=" + id), new() { ["btn_HuyBo"] = "Hủy bỏ" }).ChuyenDen);

        Assert.Equal("/src/DanhSachTinTuc.aspx", web.Gui(web.Mo("ChiTietTinTuc.aspx?ID=" + id), new() { ["btn_Xoa"] = "Xóa" }).ChuyenDen);
        Assert.Equal("0", web.Sql($"select count(*) from TinTuc where ID = {id}"));
        // Deleting the item also deletes both of its image files.
        Assert.False(File.Exists(Anh(anhMoi)[0]) || File.Exists(Anh(anhMoi)[1]));
    }
}
