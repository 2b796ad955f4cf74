/*
 * Shows one news item chosen by the ID query value and offers buttons to edit it, classify it,
 * delete it or go back to the list. On every request that has an ID, Page_Load loads the item into
 * _tintuc and data-binds the page. Requests without an ID are sent to the list page. The click
 * handlers read the same ID from the query string again, so the page URL carries the item across
 * postbacks.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

public partial class quantri_ChiTietTinTuc : System.Web.UI.Page
{
    #region Khai bao

    /// <summary>
    /// Protected so the page markup's binding expressions can read it; it stays an empty item until
    /// Page_Load replaces it.
    /// </summary>
    protected TinTuc _tintuc = new TinTuc();

    #endregion

    #region Load du lieu

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["ID"] != null)
        {
            long id = long.Parse(Request.QueryString["ID"].ToString());
            _tintuc= TinTuc_BLL.LayRaTheoID(id);
            // Binding runs after _tintuc is set, so expressions in the markup see the loaded item.
            this.Page.DataBind();
        }
        else { Response.Redirect("DanhSachTinTuc.aspx"); }
    }

    #endregion

    #region Xu ly bien co

    protected void btn_Sua_Click(object sender, EventArgs e)
    {
        string id = Request.QueryString["ID"].ToString();
        Response.Redirect("SuaTinTuc.aspx?ID=" + id);
    }

    #endregion

    #region Xl bien co

    protected void btn_Xoa_Click(object sender, EventArgs e)
    {
        long id = long.Parse(Request.QueryString["ID"].ToString());
        // Loads a local copy rather than using the field, so the picture name is read before the
        // row is removed.
        TinTuc _tintuc = TinTuc_BLL.LayRaTheoID(id);

        // Anh holds a path relative to the picture folders, such as a day folder plus file name,
        // so one value locates both the thumbnail and the full picture.
        string fileThumbPath = Server.MapPath("../images/TinTuc/thumb/" + _tintuc.Anh);
        string filepath = Server.MapPath("../images/TinTuc/" + _tintuc.Anh);
        if (File.Exists(fileThumbPath))
        {
            File.Delete(fileThumbPath);
        }
        if (File.Exists(filepath))
        {
            File.Delete(filepath);
        }

        // The files are removed first and the row afterward, because Anh can only be read while
        // the row still exists.
        TinTuc_BLL.Xoa(id);
        Response.Redirect("DanhSachTinTuc.aspx");
    }

    #endregion

    protected void btnQuayLai_Click(object sender, EventArgs e)
    {
        Response.Redirect("DanhSachTinTuc.aspx");
    }

    protected void btnPhanLoaiTinTuc_Click(object sender, EventArgs e)
    {
        string id = Request.QueryString["ID"].ToString();
        Response.Redirect("PhanLoaiTinTuc.aspx?ID=" + id);
    }
}
