/*
 * Reads and writes product rows through CoSoDuLieu, reads filling SanPham by column name and
 * writes binding its properties as @p0, @p1, ... in listed order; each paged list runs a count and
 * a page query over one filter.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Property names match the SanPham columns they are filled from; columns with no matching
/// property, such as the flags, are skipped on read.
/// </summary>
public class SanPham
{
    public long ID { get; set; }
    public string Ten { get; set; }
    public string GioiThieu { get; set; }
    public long LSP_ID { get; set; }
    public string AnhDaiDien { get; set; }
    public decimal GiaBan { get; set; }
    public int DonViTienTeID { get; set; }
    public string ThongTinChiTiet { get; set; }
}

/// <summary>
/// Products; the hot and new ("mới", shown as promotion) flags are columns of their own that only
/// ThemVaoLoaiSanPhamHot and ThemVaoLoaiSanPhamMoi write, so Sua leaves them as they are.
/// </summary>
public static class SanPham_BLL
{
    public static SanPham LayRaTheoID(long id)
    {
        return CoSoDuLieu.DocMot<SanPham>("select * from SanPham where ID = @p0", id);
    }

    /// <summary>
    /// One page (from 1) of the products of type lsp and of group nlsp (through the type); 0 for
    /// either means no filter on it.
    /// </summary>
    public static List<SanPham> LayRaTheoNLSPVaLSP(long nlsp, long lsp, int pageIndex, int pageSize, out int total)
    {
        // The left join keeps products with no matching type, but when nlsp is set they drop out,
        // since l.NLSP_ID is then null.
        const string dieuKien = " from SanPham s left join LoaiSanPham l on l.ID = s.LSP_ID"
            + " where (@p0 = 0 or l.NLSP_ID = @p0) and (@p1 = 0 or s.LSP_ID = @p1)";
        // For example, nlsp 0 and lsp 5 counts every type-5 product in any group; the page query
        // reuses this filter.
        total = Convert.ToInt32(CoSoDuLieu.LayGiaTri("select count(*)" + dieuKien, nlsp, lsp));
        // @p2 and @p3 follow the filter's two parameters; page 2 of size 15 skips 15 rows.
        return CoSoDuLieu.DocDanhSach<SanPham>("select s.*" + dieuKien + " order by s.ID desc limit @p2 offset @p3", nlsp, lsp, pageSize, (pageIndex - 1) * pageSize);
    }

    public static List<SanPham> LayRaCacSanPhamHot()
    {
        return CoSoDuLieu.DocDanhSach<SanPham>("select * from SanPham where SanPhamHot = 1 order by ID desc");
    }

    public static List<SanPham> LayRaCacSanPhamMoi()
    {
        return CoSoDuLieu.DocDanhSach<SanPham>("select * from SanPham where SanPhamMoi = 1 order by ID desc");
    }

    public static bool KiemTraSanPhamHot(long id)
    {
        // count(*) is 0 both for a missing ID and for a product without the flag, so false does
        // not tell these apart.
        return Convert.ToInt64(CoSoDuLieu.LayGiaTri("select count(*) from SanPham where ID = @p0 and SanPhamHot = 1", id)) > 0;
    }

    public static bool KiemtraSanphamMoi(long id)
    {
        return Convert.ToInt64(CoSoDuLieu.LayGiaTri("select count(*) from SanPham where ID = @p0 and SanPhamMoi = 1", id)) > 0;
    }

    public static void ThemVaoLoaiSanPhamHot(long id, bool hot)
    {
        CoSoDuLieu.ThucThi("update SanPham set SanPhamHot = @p0 where ID = @p1", hot ? 1 : 0, id);
    }

    public static void ThemVaoLoaiSanPhamMoi(long id, bool moi)
    {
        CoSoDuLieu.ThucThi("update SanPham set SanPhamMoi = @p0 where ID = @p1", moi ? 1 : 0, id);
    }

    /// <summary>Adds the product and returns its new ID.</summary>
    public static long ThemMoi(SanPham sp)
    {
        // The insert and last_insert_rowid() run as one command on one connection, so the ID read
        // is the row just added; sp.ID is ignored.
        return Convert.ToInt64(CoSoDuLieu.LayGiaTri("insert into SanPham (Ten, GioiThieu, LSP_ID, AnhDaiDien, GiaBan, DonViTienTeID, ThongTinChiTiet)"
            + " values (@p0, @p1, @p2, @p3, @p4, @p5, @p6); select last_insert_rowid()",
            sp.Ten, sp.GioiThieu, sp.LSP_ID, sp.AnhDaiDien, sp.GiaBan, sp.DonViTienTeID, sp.ThongTinChiTiet));
    }

    public static void Sua(SanPham sp)
    {
        CoSoDuLieu.ThucThi("update SanPham set Ten = @p0, GioiThieu = @p1, LSP_ID = @p2, AnhDaiDien = @p3, GiaBan = @p4, DonViTienTeID = @p5, ThongTinChiTiet = @p6 where ID = @p7",
            sp.Ten, sp.GioiThieu, sp.LSP_ID, sp.AnhDaiDien, sp.GiaBan, sp.DonViTienTeID, sp.ThongTinChiTiet, sp.ID);
    }

    public static void Xoa(long id)
    {
        CoSoDuLieu.ThucThi("delete from SanPham where ID = @p0", id);
    }
}
