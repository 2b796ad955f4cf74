using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;

/// <summary>
/// Runs the BLL classes' SQL on the database of the connection string "QuanTri"; the values go in
/// as the parameters @p0, @p1, ... in the order given, and rows are read into the properties of
/// the same names.
/// </summary>
public static class CoSoDuLieu
{
    private static DbCommand TaoLenh(string sql, object[] thamSo)
    {
        ConnectionStringSettings cauHinh = ConfigurationManager.ConnectionStrings["QuanTri"];
        DbConnection ketNoi = DbProviderFactories.GetFactory(cauHinh.ProviderName).CreateConnection();
        ketNoi.ConnectionString = cauHinh.ConnectionString;
        ketNoi.Open();
        DbCommand lenh = ketNoi.CreateCommand();
        lenh.CommandText = sql;
        for (int i = 0; i < thamSo.Length; i++)
        {
            DbParameter p = lenh.CreateParameter();
            p.ParameterName = "@p" + i;
            p.Value = thamSo[i] ?? DBNull.Value;
            lenh.Parameters.Add(p);
        }
        return lenh;
    }

    public static List<T> DocDanhSach<T>(string sql, params object[] thamSo) where T : new()
    {
        List<T> ketQua = new List<T>();
        using (DbCommand lenh = TaoLenh(sql, thamSo))
        using (lenh.Connection)
        using (IDataReader doc = lenh.ExecuteReader())
        {
            while (doc.Read())
            {
                T dong = new T();
                for (int i = 0; i < doc.FieldCount; i++)
                {
                    var thuocTinh = typeof(T).GetProperty(doc.GetName(i));
                    if (thuocTinh != null && !doc.IsDBNull(i))
                        thuocTinh.SetValue(dong, Convert.ChangeType(doc.GetValue(i), thuocTinh.PropertyType));
                }
                ketQua.Add(dong);
            }
        }
        return ketQua;
    }

    /// <summary>The first row, or null when there is none.</summary>
    public static T DocMot<T>(string sql, params object[] thamSo) where T : class, new()
    {
        List<T> ketQua = DocDanhSach<T>(sql, thamSo);
        return ketQua.Count > 0 ? ketQua[0] : null;
    }

    /// <summary>The first column of the first row, as ExecuteScalar gives it.</summary>
    public static object LayGiaTri(string sql, params object[] thamSo)
    {
        using (DbCommand lenh = TaoLenh(sql, thamSo))
        using (lenh.Connection)
        {
            return lenh.ExecuteScalar();
        }
    }

    public static void ThucThi(string sql, params object[] thamSo)
    {
        using (DbCommand lenh = TaoLenh(sql, thamSo))
        using (lenh.Connection)
        {
            lenh.ExecuteNonQuery();
        }
    }
}
