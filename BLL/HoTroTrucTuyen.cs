/*
 * Stores the support contacts through CoSoDuLieu: the list is ordered by ID, and each contact is
 * looked up, updated or deleted by its ID.
 */
using System.Collections.Generic;

public class HoTroTrucTuyen
{
    public long ID { get; set; }
    public string Ten { get; set; }
    public string ChucVu { get; set; }
    public string NickYahoo { get; set; }
    public string DienThoai { get; set; }
}

public static class HoTroTrucTuyen_BLL
{
    public static List<HoTroTrucTuyen> LayRaTatCa()
    {
        return CoSoDuLieu.DocDanhSach<HoTroTrucTuyen>("select * from HoTroTrucTuyen order by ID");
    }

    public static HoTroTrucTuyen LayRaTheoID(long id)
    {
        return CoSoDuLieu.DocMot<HoTroTrucTuyen>("select * from HoTroTrucTuyen where ID = @p0", id);
    }

    public static void ThemMoi(HoTroTrucTuyen ht)
    {
        // The ID is not written; the database assigns it, and null values are stored as SQL NULL.
        CoSoDuLieu.ThucThi("insert into HoTroTrucTuyen (Ten, ChucVu, NickYahoo, DienThoai) values (@p0, @p1, @p2, @p3)", ht.Ten, ht.ChucVu, ht.NickYahoo, ht.DienThoai);
    }

    public static void Sua(HoTroTrucTuyen ht)
    {
        // All four text columns are overwritten, so the object passed must hold the current values
        // of any field not being changed.
        CoSoDuLieu.ThucThi("update HoTroTrucTuyen set Ten = @p0, ChucVu = @p1, NickYahoo = @p2, DienThoai = @p3 where ID = @p4", ht.Ten, ht.ChucVu, ht.NickYahoo, ht.DienThoai, ht.ID);
    }

    public static void Xoa(long id)
    {
        CoSoDuLieu.ThucThi("delete from HoTroTrucTuyen where ID = @p0", id);
    }
}
