/*
 * Keeps partner rows through CoSoDuLieu; the full list is sorted by SoThuTu with ties broken by
 * ID, and single rows are found, changed and removed by ID.
 */
using System.Collections.Generic;

public class DoiTac
{
    public long ID { get; set; }
    public string Ten { get; set; }
    /// <summary>The logo as "folder/file" under images/doitac; null when the partner has none.</summary>
    public string Anh { get; set; }
    public string Website { get; set; }
    public long SoThuTu { get; set; }
}

public static class DoiTac_BLL
{
    public static List<DoiTac> LayRaTatCa()
    {
        return CoSoDuLieu.DocDanhSach<DoiTac>("select * from DoiTac order by SoThuTu, ID");
    }

    public static DoiTac LayRaTheoID(long id)
    {
        return CoSoDuLieu.DocMot<DoiTac>("select * from DoiTac where ID = @p0", id);
    }

    public static void ThemMoi(DoiTac dt)
    {
        // ID is left for the database to assign; a null Anh or Website is stored as SQL NULL,
        // which is how a partner without a logo is kept.
        CoSoDuLieu.ThucThi("insert into DoiTac (Ten, Anh, Website, SoThuTu) values (@p0, @p1, @p2, @p3)", dt.Ten, dt.Anh, dt.Website, dt.SoThuTu);
    }

    public static void Sua(DoiTac dt)
    {
        CoSoDuLieu.ThucThi("update DoiTac set Ten = @p0, Anh = @p1, Website = @p2, SoThuTu = @p3 where ID = @p4", dt.Ten, dt.Anh, dt.Website, dt.SoThuTu, dt.ID);
    }

    public static void Xoa(long id)
    {
        CoSoDuLieu.ThucThi("delete from DoiTac where ID = @p0", id);
    }
}
