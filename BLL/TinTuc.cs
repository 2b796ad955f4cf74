/*
 * Stores news items through CoSoDuLieu. It reads one item by ID or one page of a type or of all
 * types, newest ID first, and it adds, updates and deletes items. ThemMoi returns the new row's
 * ID.
 */
using System;
using System.Collections.Generic;

public class TinTuc
{
    public long ID { get; set; }
    public string TieuDe { get; set; }
    public string GioiThieu { get; set; }
    public long LoaiTin_ID { get; set; }
    public string Anh { get; set; }
    public string ChiTiet { get; set; }
}

public static class TinTuc_BLL
{
    public static TinTuc LayRaTheoID(long id)
    {
        return CoSoDuLieu.DocMot<TinTuc>("select * from TinTuc where ID = @p0", id);
    }

    /// <summary>One page (from 1) of the news of type ltt, or of all types when ltt is 0, newest first.</summary>
    public static List<TinTuc> LayRaTheoLoaiTinTuc(long ltt, int pageIndex, int pageSize, out int total)
    {
        // A type of 0 makes the first half of the or true for every row, so 0 means all types.
        const string dieuKien = " from TinTuc where @p0 = 0 or LoaiTin_ID = @p0";
        total = Convert.ToInt32(CoSoDuLieu.LayGiaTri("select count(*)" + dieuKien, ltt));
        // Page 1 has offset 0; page 3 with a page size of 10 skips 20 rows and takes the next 10.
        return CoSoDuLieu.DocDanhSach<TinTuc>("select *" + dieuKien + " order by ID desc limit @p1 offset @p2", ltt, pageSize, (pageIndex - 1) * pageSize);
    }

    /// <summary>Adds the news item and returns its new ID.</summary>
    public static long ThemMoi(TinTuc tin)
    {
        // The insert and the last_insert_rowid() select run as one command on one connection, so
        // the scalar that comes back is the rowid of this insert.
        return Convert.ToInt64(CoSoDuLieu.LayGiaTri("insert into TinTuc (TieuDe, GioiThieu, LoaiTin_ID, Anh, ChiTiet) values (@p0, @p1, @p2, @p3, @p4); select last_insert_rowid()",
            tin.TieuDe, tin.GioiThieu, tin.LoaiTin_ID, tin.Anh, tin.ChiTiet));
    }

    public static void Sua(TinTuc tin)
    {
        CoSoDuLieu.ThucThi("update TinTuc set TieuDe = @p0, GioiThieu = @p1, LoaiTin_ID = @p2, Anh = @p3, ChiTiet = @p4 where ID = @p5",
            tin.TieuDe, tin.GioiThieu, tin.LoaiTin_ID, tin.Anh, tin.ChiTiet, tin.ID);
    }

    public static void Xoa(long id)
    {
        CoSoDuLieu.ThucThi("delete from TinTuc where ID = @p0", id);
    }
}
