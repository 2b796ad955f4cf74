/*
 * Drives the product pages of the admin site: groups, types, the product list, adding, the detail
 * page, editing and the hot and promotion flags. The helpers insert rows straight into the tables
 * with SQL. The tests then check the pages' HTML, form values and redirects, and they read the
 * tables back through web.Sql.
 */
using Xunit;

[Collection("Site")]
public class SanPhamTests(TrangWeb web)
{
    /// <summary>
    /// Each helper inserts one row by SQL and returns the long from web.Them, which the tests use
    /// as the new row's ID.
    /// </summary>
    long Nhom(string ten) => web.Them($"insert into NhomLoaiSanPham (TieuDe, SoThuTu) values ('{ten}', 1)");
    long Loai(long nhom, string ten) => web.Them($"insert into LoaiSanPham (TieuDe, NLSP_ID, SoThuTu) values ('{ten}', {nhom}, 1)");
    /// <summary>
    /// A product made here has the shared noimage.jpg picture, price 0 and currency 1.
    /// </summary>
    long SanPham(long loai, string ten) => web.Them($"insert into SanPham (Ten, LSP_ID, AnhDaiDien, GiaBan, DonViTienTeID) values ('{ten}', {loai}, 'noimage.jpg', 0, 1)");

    [Fact]
    public void NhomLoaiSanPham_ThemSuaHuyXoa()
    {
        string ten = "Nhóm " + TrangWeb.Ma();
        // Adds a group through the form and expects both the success message and the name in the
        // list.
        var trang = web.Gui(web.Mo("NhomLoaiSanPham.aspx"), new() { ["txt_TenNhom"] = ten, ["txt_MoTa"] = "mô tả", ["txtSTT"] = "3", ["btn_LuuLai"] = "Lưu lại" });
        Assert.True(trang.Co("Thêm mới thành công!") && trang.Co(ten));
        string id = web.Sql($"select ID from NhomLoaiSanPham where TieuDe = '{ten}'");

        trang = web.Gui(trang, new(), "sua_NLSP", id);
        Assert.Equal(ten, trang.GiaTri("txt_TenNhom"));
        // Only the name is posted, and SoThuTu 3 is expected to stay.
        trang = web.Gui(trang, new() { ["txt_TenNhom"] = ten + " sửa", ["btn_LuuLai"] = "Lưu lại" });
        Assert.True(trang.Co("Sửa thành công!"));
        Assert.Equal($"{ten} sửa|3", web.Sql($"select TieuDe, SoThuTu from NhomLoaiSanPham where ID = {id}"));

        // Opening an edit and then pressing Hủy bỏ leaves the name box empty.
        trang = web.Gui(web.Gui(trang, new(), "sua_NLSP", id), new() { ["btn_HuyBo"] = "Hủy bỏ" });
        Assert.Equal("", trang.GiaTri("txt_TenNhom"));

        // Deletes by posting xoa_NLSP with the ID to a freshly opened list page.
        trang = web.Gui(web.Mo("NhomLoaiSanPham.aspx"), new(), "xoa_NLSP", id);
        Assert.False(trang.Co(ten + " sửa"));
        Assert.Equal("0", web.Sql($"select count(*) from NhomLoaiSanPham where ID = {id}"));
    }

    [Fact]
    public void LoaiSanPham_ThemSuaXoa_LocTheoNhom_PhanTrang()
    {
        string ma = TrangWeb.Ma();
        long nhom = Nhom("Nhóm " + ma), nhomKhac = Nhom("Khác " + ma);
        var trang = web.Gui(web.Mo("LoaiSanPham.aspx"), new() { ["txt_TieuDe"] = "Loại " + ma, ["ddl_NLSP"] = nhom.ToString(), ["txt_ThuTu"] = "2", ["btn_LuuLai"] = "Lưu lại" });
        Assert.True(trang.Co("Thêm mới thành công!") && trang.Co("Loại " + ma));
        // After an add, the filter list is set to the group of the new type.
        Assert.Equal(nhom.ToString(), trang.GiaTri("ddl_Filter_NLSP"));
        string id = web.Sql($"select ID from LoaiSanPham where TieuDe = 'Loại {ma}'");

        trang = web.Gui(trang, new(), "sua_LSP", id);
        Assert.Equal(nhom.ToString(), trang.GiaTri("ddl_NLSP"));
        // The edit moves the type to the other group.
        trang = web.Gui(trang, new() { ["txt_TieuDe"] = "Loại sửa " + ma, ["ddl_NLSP"] = nhomKhac.ToString(), ["btn_LuuLai"] = "Lưu lại" });
        Assert.True(trang.Co("Sửa thành công!"));
        Assert.Equal($"Loại sửa {ma}|{nhomKhac}", web.Sql($"select TieuDe, NLSP_ID from LoaiSanPham where ID = {id}"));

        // The rule: a number only in the order field.
        trang = web.Gui(trang, new() { ["txt_TieuDe"] = "Sai " + ma, ["ddl_NLSP"] = nhom.ToString(), ["txt_ThuTu"] = "a1", ["btn_LuuLai"] = "Lưu lại" });
        // The check is made on the table: no row with the Sai title exists after the post.
        Assert.Equal("0", web.Sql($"select count(*) from LoaiSanPham where TieuDe = 'Sai {ma}'"));

        // Changing the filter to the first group hides the type that now belongs to the other
        // group, while ?NLSP_ID= in the URL shows it under its new group.
        trang = web.Gui(web.Mo("LoaiSanPham.aspx"), new() { ["ddl_Filter_NLSP"] = nhom.ToString() }, "ddl_Filter_NLSP");
        Assert.False(trang.Co("Loại sửa " + ma));
        Assert.True(web.Mo("LoaiSanPham.aspx?NLSP_ID=" + nhomKhac).Co("Loại sửa " + ma));

        // The group now holds L01 to L15 plus the L16 added next, all with SoThuTu 1, so ID order
        // puts L16 sixteenth.
        for (int i = 1; i <= 15; i++) Loai(nhom, $"L{i:00} {ma}");
        trang = web.Gui(web.Mo("LoaiSanPham.aspx?NLSP_ID=" + nhomKhac), new() { ["txt_TieuDe"] = "L16 " + ma, ["ddl_NLSP"] = nhom.ToString(), ["txt_ThuTu"] = "1", ["btn_LuuLai"] = "Lưu lại" });
        // Page 1 ends at L15 and has a pager link to page 2, which fits 15 types a page. The add
        // was made from a page filtered on the other group, yet the list shows the new type's
        // group.
        Assert.True(trang.Co("L15 " + ma) && !trang.Co("L16 " + ma) && trang.Html.Contains("__doPostBack('PageIndex','2')"));
        trang = web.Gui(trang, new(), "PageIndex", "2");
        Assert.True(trang.Co("L16 " + ma) && !trang.Co("L15 " + ma));

        web.Gui(web.Mo("LoaiSanPham.aspx"), new(), "xoa_LSP", id);
        Assert.Equal("0", web.Sql($"select count(*) from LoaiSanPham where ID = {id}"));
    }

    [Fact]
    public void DanhSachSanPham_LocTheoNhomVaLoai_PhanTrangGiuBoLoc_Xoa_Sua()
    {
        string ma = TrangWeb.Ma();
        // Group nhom gets 16 products in type A and one in type B, and one more product sits in a
        // different group.
        long nhom = Nhom("Nhóm " + ma), loai1 = Loai(nhom, "A " + ma), loai2 = Loai(nhom, "B " + ma);
        long ngoai = SanPham(Loai(Nhom("Khác " + ma), "C " + ma), "Ngoài " + ma);
        for (int i = 1; i <= 16; i++) SanPham(loai1, $"SP{i:00} {ma}");
        long sp2 = SanPham(loai2, "Loại B " + ma);

        var trang = web.Gui(web.Mo("DanhSachSanPham.aspx"), new() { ["ddl_NLSP"] = nhom.ToString() }, "ddl_NLSP");
        // 17 products match the group and page 1 shows 15 of them, newest first. That means Loại B
        // and SP16 down to SP03 appear, while SP01 and SP02 fall to page 2.
        Assert.True(trang.Co("Loại B " + ma) && trang.Co("SP03 " + ma) && !trang.Co("Ngoài " + ma) && !trang.Co("SP02 " + ma));
        // Choosing the group also fills the type list with that group's types.
        Assert.Contains($"value=\"{loai2}\"", trang.Html);
        trang = web.Gui(trang, new(), "PageIndex", "2");
        // Page 2 keeps the group filter, so the outside product still does not show.
        Assert.True(trang.Co("SP02 " + ma) && trang.Co("SP01 " + ma) && !trang.Co("Ngoài " + ma));

        // Filtering by type B leaves only its one product.
        trang = web.Gui(trang, new() { ["ddl_LSP"] = loai2.ToString() }, "ddl_LSP");
        Assert.True(trang.Co("Loại B " + ma) && !trang.Co("SP16 " + ma));

        // sua_SP with an ID redirects to that product's edit page.
        Assert.Equal("/src/SuaSanPham.aspx?ID=" + sp2, web.Gui(trang, new(), "sua_SP", sp2.ToString()).ChuyenDen);
        web.Gui(trang, new(), "xoa_SP", ngoai.ToString());
        Assert.Equal("0", web.Sql($"select count(*) from SanPham where ID = {ngoai}"));
    }

    [Fact]
    public void ThemMoiSanPham_GiaVND_NhomLoc_AnhHaiCo_XoaAnh_MoChiTiet()
    {
        string ma = TrangWeb.Ma();
        long nhom = Nhom("Nhóm " + ma), loai = Loai(nhom, "Loại " + ma), khac = Loai(Nhom("Khác " + ma), "Khác " + ma);
        var trang = web.Gui(web.Mo("ThemMoiSanPham.aspx"), new() { ["ddl_NLSP"] = nhom.ToString() }, "ddl_NLSP");
        Assert.Contains($"<option value=\"{loai}\">", trang.Html);
        Assert.DoesNotContain($"<option value=\"{khac}\">", trang.Html);
        // Choosing the empty group leaves the type list with no value.
        Assert.Equal("", web.Gui(trang, new() { ["ddl_NLSP"] = "" }, "ddl_NLSP").GiaTri("ddl_LSP"));

        // The upload postback keeps the detail text typed before it, as the check after the widths
        // shows.
        trang = web.Gui(trang, new() { ["txt_ThongTinChiTiet"] = "<b>chi tiết</b>", ["btnUpload"] = "Tải ảnh lên" }, tep: ("a.png", TrangWeb.Anh));
        string thumb = System.Text.RegularExpressions.Regex.Match(trang.Html, "images/sanpham/thumb/([^\"]+\\.png)").Groups[1].Value;
        string lon = Path.Combine(web.ThuMuc, "images/sanpham", thumb), nho = Path.Combine(web.ThuMuc, "images/sanpham/thumb", thumb);
        // Rong of the large copy and of the thumbnail must be 540 and 150.
        Assert.Equal((540, 150), (TrangWeb.Rong(lon), TrangWeb.Rong(nho)));
        Assert.Equal("<b>chi tiết</b>", trang.GiaTri("txt_ThongTinChiTiet"));
        trang = web.Gui(trang, new() { ["btn_XoaAnh"] = "Xóa ảnh" });
        Assert.False(File.Exists(lon) || File.Exists(nho));

        // The price is typed with dots between the thousands.
        trang = web.Gui(trang, new() { ["txt_TieuDe"] = "SP " + ma, ["ddl_LSP"] = loai.ToString(), ["txt_GiaBan"] = "1.500.000", ["ddl_DonViTienTe"] = "1",
            ["chk_sanphamhot"] = "on", ["btn_LuuLai"] = "Lưu lại" });
        string id = web.Sql($"select ID from SanPham where Ten = 'SP {ma}'");
        Assert.Equal("/src/ChiTietSanPham.aspx?ID=" + id, trang.ChuyenDen);
        // Expected values: price 1500000, currency 1, the placeholder picture because the upload
        // was deleted, the HTML detail as posted, SanPhamHot 1 and SanPhamMoi 0.
        Assert.Equal($"1500000|1|noimage.jpg|<b>chi tiết</b>|1|0", web.Sql($"select GiaBan, DonViTienTeID, AnhDaiDien, ThongTinChiTiet, SanPhamHot, SanPhamMoi from SanPham where ID = {id}"));
        Assert.True(web.Mo("SanPhamHot.aspx").Co("SP " + ma));

        // Liên hệ keeps price 0 in currency 1 whatever is typed.
        web.Gui(web.Mo("ThemMoiSanPham.aspx"), new() { ["txt_TieuDe"] = "LH " + ma, ["ddl_LSP"] = loai.ToString(), ["txt_GiaBan"] = "20", ["ddl_DonViTienTe"] = "2",
            ["chk_LienHe"] = "on", ["chk_sanphamkhuyenmai"] = "on", ["btn_LuuLai"] = "Lưu lại" });
        Assert.Equal("0|1", web.Sql($"select GiaBan, DonViTienTeID from SanPham where Ten = 'LH {ma}'"));
        // The ticked chk_sanphamkhuyenmai puts the product on the SanPhamKhuyenMai page.
        Assert.True(web.Mo("SanPhamKhuyenMai.aspx").Co("LH " + ma));
    }

    [Fact]
    public void ChiTietSanPham_HienThi_ChuyenTrang_XoaCaAnh()
    {
        string ma = TrangWeb.Ma();
        long nhom = Nhom("Nhóm " + ma), loai = Loai(nhom, "Loại " + ma);
        // Makes a product through the form with an uploaded picture, currency 2 and hot ticked.
        var tao = web.Gui(web.Mo("ThemMoiSanPham.aspx"), new() { ["btnUpload"] = "Tải ảnh lên" }, tep: ("a.png", TrangWeb.Anh));
        tao = web.Gui(tao, new() { ["txt_TieuDe"] = "SP " + ma, ["txt_GioiThieu"] = "Giới thiệu " + ma, ["ddl_LSP"] = loai.ToString(), ["txt_GiaBan"] = "1.500.000",
            ["ddl_DonViTienTe"] = "2", ["chk_sanphamhot"] = "on", ["txt_ThongTinChiTiet"] = "<i>CT</i>", ["btn_LuuLai"] = "Lưu lại" });
        var trang = web.Mo(tao.ChuyenDen);
        // Each piece of text is checked on the detail page; the price shows with dot separators
        // and the unit of currency 2.
        foreach (string chu in new[] { "SP " + ma, "Giới thiệu " + ma, "<i>CT</i>", "Nhóm " + ma, "Loại " + ma, "1.500.000 USD" }) Assert.True(trang.Co(chu), chu);
        Assert.Equal("on", trang.GiaTri("chk_SanPhamHot"));
        // The product ID is the part after = in the redirect to ChiTietSanPham.aspx.
        string anh = web.Sql($"select AnhDaiDien from SanPham where Ten = 'SP {ma}'"), id = tao.ChuyenDen.Split('=')[1];
        Assert.Contains("images/sanpham/" + anh, trang.Html);

        Assert.Equal("/src/SuaSanPham.aspx?ID=" + id, web.Gui(trang, new() { ["btn_Sua"] = "Sửa" }).ChuyenDen);
        Assert.Equal("/src/PhanLoaiSanPham.aspx?ID=" + id, web.Gui(trang, new() { ["btnPhanLoaiSanPham"] = "Phân loại" }).ChuyenDen);
        Assert.Equal("/src/DanhSachSanPham.aspx", web.Gui(trang, new() { ["btnQuayLai"] = "Quay lại" }).ChuyenDen);
        Assert.Equal("/src/DanhSachSanPham.aspx", web.Mo("ChiTietSanPham.aspx").ChuyenDen);

        // Xóa goes back to the list after removing the row and both picture files.
        Assert.Equal("/src/DanhSachSanPham.aspx", web.Gui(trang, new() { ["btn_Xoa"] = "Xóa" }).ChuyenDen);
        Assert.Equal("0", web.Sql($"select count(*) from SanPham where ID = {id}"));
        Assert.False(File.Exists(Path.Combine(web.ThuMuc, "images/sanpham", anh)) || File.Exists(Path.Combine(web.ThuMuc, "images/sanpham/thumb", anh)));

        // The shared placeholder stays when a product without a picture goes.
        web.Gui(web.Mo("ChiTietSanPham.aspx?ID=" + SanPham(loai, "X " + ma)), new() { ["btn_Xoa"] = "Xóa" });
        // Checked after deleting a product that the helper made with noimage.jpg.
        Assert.True(File.Exists(Path.Combine(web.ThuMuc, "images/sanpham/thumb/noimage.jpg")));
    }

    [Fact]
    public void SuaSanPham_MoDayDu_LuuThayDoi_XoaAnhLuuNoImage_HuyBo()
    {
        string ma = TrangWeb.Ma();
        long nhom = Nhom("Nhóm " + ma), loai = Loai(nhom, "A " + ma), loai2 = Loai(nhom, "B " + ma);
        var tao = web.Gui(web.Mo("ThemMoiSanPham.aspx"), new() { ["btnUpload"] = "Tải ảnh lên" }, tep: ("a.png", TrangWeb.Anh));
        tao = web.Gui(tao, new() { ["txt_TieuDe"] = "SP " + ma, ["ddl_LSP"] = loai.ToString(), ["txt_GiaBan"] = "1.500.000", ["ddl_DonViTienTe"] = "1",
            ["chk_sanphamkhuyenmai"] = "on", ["btn_LuuLai"] = "Lưu lại" });
        string id = tao.ChuyenDen.Split('=')[1];

        var trang = web.Mo("SuaSanPham.aspx?ID=" + id);
        // The edit page opens with every field loaded: hot unticked (null) and the promotion box
        // ticked as it was at creation.
        Assert.Equal(("SP " + ma, nhom.ToString(), loai.ToString(), "1.500.000", "1", null, "on"),
            (trang.GiaTri("txt_TieuDe"), trang.GiaTri("ddl_NLSP"), trang.GiaTri("ddl_LSP"), trang.GiaTri("txt_GiaBan"), trang.GiaTri("ddl_DonViTienTe"), trang.GiaTri("chk_sanphamhot"), trang.GiaTri("chk_sanphamkhuyenmai")));
        // Emptying the group empties the type list here too.
        Assert.Equal("", web.Gui(trang, new() { ["ddl_NLSP"] = "" }, "ddl_NLSP").GiaTri("ddl_LSP"));

        trang = web.Gui(trang, new() { ["btn_XoaAnh"] = "Xóa ảnh" });
        // Sends the hot box ticked and the promotion box as null, that is, unticked.
        trang = web.Gui(trang, new() { ["txt_TieuDe"] = "Sửa " + ma, ["ddl_LSP"] = loai2.ToString(), ["txt_GiaBan"] = "2.000.000", ["chk_sanphamhot"] = "on",
            ["chk_sanphamkhuyenmai"] = null, ["btn_LuuLai"] = "Lưu lại" });
        Assert.Equal("/src/ChiTietSanPham.aspx?ID=" + id, trang.ChuyenDen);
        // The row gets the new name, type and price, the placeholder picture after Xóa ảnh,
        // SanPhamHot 1 and SanPhamMoi 0.
        Assert.Equal($"Sửa {ma}|{loai2}|2000000|noimage.jpg|1|0", web.Sql($"select Ten, LSP_ID, GiaBan, AnhDaiDien, SanPhamHot, SanPhamMoi from SanPham where ID = {id}"));

        // A product without a picture: Xóa ảnh opens the upload and leaves the shared placeholder.
        trang = web.Gui(web.Mo("SuaSanPham.aspx?ID=" + id), new() { ["btn_XoaAnh"] = "Xóa ảnh" });
        Assert.True(File.Exists(Path.Combine(web.ThuMuc, "images/sanpham/thumb/noimage.jpg")));
        // After Xóa ảnh the upload can be used again, and saving stores the new .png name.
        trang = web.Gui(trang, new() { ["btnUpload"] = "Tải ảnh lên" }, tep: ("b.png", TrangWeb.Anh));
        web.Gui(trang, new() { ["btn_LuuLai"] = "Lưu lại" });
        Assert.EndsWith(".png", web.Sql($"select AnhDaiDien from SanPham where ID = {id}"));

        // Hủy bỏ goes back to the product list without saving.
        Assert.Equal("/src/DanhSachSanPham.aspx", web.Gui(web.Mo("SuaSanPham.aspx?ID=" + id), new() { ["btn_HuyBo"] = "Hủy bỏ" }).ChuyenDen);
    }

    [Fact]
    public void SanPhamHot_KhuyenMai_PhanLoai_SuaSP()
    {
        string ma = TrangWeb.Ma();
        long sp = SanPham(Loai(Nhom("Nhóm " + ma), "Loại " + ma), "SP " + ma);
        // Without ?ID= the page goes back to the product list.
        Assert.Equal("/src/DanhSachSanPham.aspx", web.Mo("PhanLoaiSanPham.aspx").ChuyenDen);
        var trang = web.Mo("PhanLoaiSanPham.aspx?ID=" + sp);
        // A product made by SQL starts with the hot box unticked.
        Assert.True(trang.Co("SP " + ma) && trang.GiaTri("chk_sanphamhot") == null);

        trang = web.Gui(trang, new() { ["chk_sanphamhot"] = "on", ["btn_LuuLai"] = "Lưu lại" });
        Assert.Equal("/src/ChiTietSanPham.aspx?ID=" + sp, trang.ChuyenDen);
        // Ticking hot puts the product on the hot list only.
        Assert.True(web.Mo("SanPhamHot.aspx").Co("SP " + ma));
        Assert.False(web.Mo("SanPhamKhuyenMai.aspx").Co("SP " + ma));

        // Switching the ticks moves the product from the hot list to the promotion list.
        web.Gui(web.Mo("PhanLoaiSanPham.aspx?ID=" + sp), new() { ["chk_sanphamhot"] = null, ["chk_sanphamkhuyenmai"] = "on", ["btn_LuuLai"] = "Lưu lại" });
        Assert.False(web.Mo("SanPhamHot.aspx").Co("SP " + ma));
        trang = web.Mo("SanPhamKhuyenMai.aspx");
        Assert.True(trang.Co("SP " + ma));
        // Reopened with a GET, the page ticks the promotion box from the saved state.
        Assert.Equal("on", web.Mo("PhanLoaiSanPham.aspx?ID=" + sp).GiaTri("chk_sanphamkhuyenmai"));

        // Both lists offer sua_SP, and each redirects to the edit page.
        Assert.Equal("/src/SuaSanPham.aspx?ID=" + sp, web.Gui(trang, new(), "sua_SP", sp.ToString()).ChuyenDen);
        Assert.Equal("/src/SuaSanPham.aspx?ID=" + sp, web.Gui(web.Mo("SanPhamHot.aspx"), new(), "sua_SP", sp.ToString()).ChuyenDen);
    }
}
