/*
 * Reads contact messages into LienHe objects by column name, a page at a time with the full row
 * count, and deletes one by ID.
 */
using System;
using System.Collections.Generic;

/// <summary>A message sent through the public site's contact form.</summary>
public class LienHe
{
    public long ID { get; set; }
    public string HoTen { get; set; }
    public string Email { get; set; }
    public string DienThoai { get; set; }
    public string NoiDung { get; set; }
    public DateTime NgayGui { get; set; }
}

public static class LienHe_BLL
{
    /// <summary>One page (from 1) of the messages, newest first.</summary>
    public static List<LienHe> LayRaTatCa(int pageIndex, int pageSize, out int total)
    {
        total = Convert.ToInt32(CoSoDuLieu.LayGiaTri("select count(*) from LienHe"));
        // Page 3 of size 10 gives offset (3 - 1) * 10 = 20; ID desc fixes the order of messages
        // sent at the same NgayGui.
        return CoSoDuLieu.DocDanhSach<LienHe>("select * from LienHe order by NgayGui desc, ID desc limit @p0 offset @p1", pageSize, (pageIndex - 1) * pageSize);
    }

    public static void Xoa(long id)
    {
        CoSoDuLieu.ThucThi("delete from LienHe where ID = @p0", id);
    }
}
