/*
 * Stores news types, just an ID and a name, through CoSoDuLieu; they are listed by ID and changed
 * or removed by ID.
 */
using System.Collections.Generic;

public class LoaiTinTuc
{
    public long ID { get; set; }
    public string Ten { get; set; }
}

public static class LoaiTinTuc_BLL
{
    public static List<LoaiTinTuc> LayRaTatCa()
    {
        return CoSoDuLieu.DocDanhSach<LoaiTinTuc>("select * from LoaiTinTuc order by ID");
    }

    public static LoaiTinTuc LayRaTheoID(long id)
    {
        return CoSoDuLieu.DocMot<LoaiTinTuc>("select * from LoaiTinTuc where ID = @p0", id);
    }

    public static void ThemMoi(LoaiTinTuc loai)
    {
        // Only the name is written; the database gives the ID, and a null name is stored as SQL
        // NULL.
        CoSoDuLieu.ThucThi("insert into LoaiTinTuc (Ten) values (@p0)", loai.Ten);
    }

    public static void Sua(LoaiTinTuc loai)
    {
        CoSoDuLieu.ThucThi("update LoaiTinTuc set Ten = @p0 where ID = @p1", loai.Ten, loai.ID);
    }

    public static void Xoa(long id)
    {
        CoSoDuLieu.ThucThi("delete from LoaiTinTuc where ID = @p0", id);
    }
}
