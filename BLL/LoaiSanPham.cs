/*
 * Stores product types, each tied to a group by NLSP_ID, through CoSoDuLieu. Every list comes
 * sorted by SoThuTu and then by ID, whether it holds all types, one group's types or one page.
 */
using System;
using System.Collections.Generic;

public class LoaiSanPham
{
    public long ID { get; set; }
    public string TieuDe { get; set; }
    public string MoTa { get; set; }
    public long NLSP_ID { get; set; }
    public short SoThuTu { get; set; }
}

public static class LoaiSanPham_BLL
{
    public static List<LoaiSanPham> LayRaTatCa()
    {
        return CoSoDuLieu.DocDanhSach<LoaiSanPham>("select * from LoaiSanPham order by SoThuTu, ID");
    }

    public static List<LoaiSanPham> LayRaTheoNLSP(long nlsp)
    {
        return CoSoDuLieu.DocDanhSach<LoaiSanPham>("select * from LoaiSanPham where NLSP_ID = @p0 order by SoThuTu, ID", nlsp);
    }

    /// <summary>One page (from 1) of the types of group nlsp, or of all groups when nlsp is 0.</summary>
    public static List<LoaiSanPham> LayRaTatCa_PhanTrang(long nlsp, int pageIndex, int pageSize, out int total)
    {
        // Group 0 matches every row through the first half of the or, and the same condition
        // serves both the count and the page, so total counts exactly the rows the pages split.
        const string dieuKien = " from LoaiSanPham where @p0 = 0 or NLSP_ID = @p0";
        total = Convert.ToInt32(CoSoDuLieu.LayGiaTri("select count(*)" + dieuKien, nlsp));
        // Pages start at 1: with pageIndex 2 and pageSize 15 the offset is 15, giving rows 16 to
        // 30. The count and the rows come from two separate commands.
        return CoSoDuLieu.DocDanhSach<LoaiSanPham>("select *" + dieuKien + " order by SoThuTu, ID limit @p1 offset @p2", nlsp, pageSize, (pageIndex - 1) * pageSize);
    }

    public static LoaiSanPham LayRaTheoID(long id)
    {
        return CoSoDuLieu.DocMot<LoaiSanPham>("select * from LoaiSanPham where ID = @p0", id);
    }

    public static void ThemMoi(LoaiSanPham loai)
    {
        CoSoDuLieu.ThucThi("insert into LoaiSanPham (TieuDe, MoTa, NLSP_ID, SoThuTu) values (@p0, @p1, @p2, @p3)", loai.TieuDe, loai.MoTa, loai.NLSP_ID, loai.SoThuTu);
    }

    public static void Sua(LoaiSanPham loai)
    {
        CoSoDuLieu.ThucThi("update LoaiSanPham set TieuDe = @p0, MoTa = @p1, NLSP_ID = @p2, SoThuTu = @p3 where ID = @p4", loai.TieuDe, loai.MoTa, loai.NLSP_ID, loai.SoThuTu, loai.ID);
    }

    public static void Xoa(long id)
    {
        CoSoDuLieu.ThucThi("delete from LoaiSanPham where ID = @p0", id);
    }
}
