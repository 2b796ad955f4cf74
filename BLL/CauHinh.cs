/*
 * Reads and writes three tables through CoSoDuLieu: site settings keyed by TenKhoa, static pages
 * keyed by a string ID, and currency units, which are only read here. Lookups by key return null
 * when no row matches. The Sua methods only update rows that already exist, and none of the
 * methods inserts.
 */
using System.Collections.Generic;

/// <summary>A setting of the site by its key, such as the footer, the ads and the price-list file.</summary>
public class CauHinhHeThong
{
    public string TenKhoa { get; set; }
    public string GiaTriKhoa { get; set; }
}

public static class CauHinhHeThong_BLL
{
    public static CauHinhHeThong LayRaTheoKhoa(string khoa)
    {
        return CoSoDuLieu.DocMot<CauHinhHeThong>("select * from CauHinhHeThong where TenKhoa = @p0", khoa);
    }

    /// <summary>
    /// A key with no row updates nothing and raises no error, since the command just affects zero
    /// rows.
    /// </summary>
    public static void Sua(CauHinhHeThong cauHinh)
    {
        CoSoDuLieu.ThucThi("update CauHinhHeThong set GiaTriKhoa = @p0 where TenKhoa = @p1", cauHinh.GiaTriKhoa, cauHinh.TenKhoa);
    }
}

/// <summary>A static page of the site, by its key from ?ten=.</summary>
public class TrangDong
{
    public string ID { get; set; }
    public string TieuDe { get; set; }
    public string ChiTiet { get; set; }
}

public static class TrangDong_BLL
{
    public static TrangDong LayRaTheoID(string id)
    {
        return CoSoDuLieu.DocMot<TrangDong>("select * from TrangDong where ID = @p0", id);
    }

    public static void Sua(TrangDong trang)
    {
        CoSoDuLieu.ThucThi("update TrangDong set TieuDe = @p0, ChiTiet = @p1 where ID = @p2", trang.TieuDe, trang.ChiTiet, trang.ID);
    }
}

public class DonViTienTe
{
    public int ID { get; set; }
    public string Ten { get; set; }
}

public static class DonViTienTe_BLL
{
    /// <summary>
    /// Sorted by ID, lowest first.
    /// </summary>
    public static List<DonViTienTe> LayRaTatCa()
    {
        return CoSoDuLieu.DocDanhSach<DonViTienTe>("select * from DonViTienTe order by ID");
    }

    public static DonViTienTe LayRaTheoID(int id)
    {
        return CoSoDuLieu.DocMot<DonViTienTe>("select * from DonViTienTe where ID = @p0", id);
    }
}
