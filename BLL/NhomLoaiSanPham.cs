/*
 * Stores product groups through CoSoDuLieu; the list is sorted by SoThuTu with ties broken by ID,
 * and rows are read, updated and deleted by ID.
 */
using System.Collections.Generic;

public class NhomLoaiSanPham
{
    public long ID { get; set; }
    public string TieuDe { get; set; }
    public string MoTa { get; set; }
    public short SoThuTu { get; set; }
}

public static class NhomLoaiSanPham_BLL
{
    public static List<NhomLoaiSanPham> LayRaTatCa()
    {
        return CoSoDuLieu.DocDanhSach<NhomLoaiSanPham>("select * from NhomLoaiSanPham order by SoThuTu, ID");
    }

    public static NhomLoaiSanPham LayRaTheoID(long id)
    {
        return CoSoDuLieu.DocMot<NhomLoaiSanPham>("select * from NhomLoaiSanPham where ID = @p0", id);
    }

    public static void ThemMoi(NhomLoaiSanPham nhom)
    {
        // ID is left to the database; SoThuTu is a short, so the order number must already fit
        // that range when it reaches this method.
        CoSoDuLieu.ThucThi("insert into NhomLoaiSanPham (TieuDe, MoTa, SoThuTu) values (@p0, @p1, @p2)", nhom.TieuDe, nhom.MoTa, nhom.SoThuTu);
    }

    public static void Sua(NhomLoaiSanPham nhom)
    {
        CoSoDuLieu.ThucThi("update NhomLoaiSanPham set TieuDe = @p0, MoTa = @p1, SoThuTu = @p2 where ID = @p3", nhom.TieuDe, nhom.MoTa, nhom.SoThuTu, nhom.ID);
    }

    public static void Xoa(long id)
    {
        CoSoDuLieu.ThucThi("delete from NhomLoaiSanPham where ID = @p0", id);
    }
}
