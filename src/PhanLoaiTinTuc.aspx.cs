/*
 * Moves a news item, given by ?ID=, to another news type. The title is shown, and on first load
 * the type list is filled and set to the item's current type. Saving reads the item again, changes
 * only LoaiTin_ID and goes to its detail page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class quantri_PhanLoaiTinTuc : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["ID"] != null)
        {
            long id = long.Parse(Request.QueryString["ID"].ToString());
            TinTuc _tintuc = TinTuc_BLL.LayRaTheoID(id);
            this.ltlTieuDe.Text = _tintuc.TieuDe;
            // The list is bound only on the first request, so the type chosen is posted back.
            if (!this.Page.IsPostBack)
            {
                this.ddl_LTT.DataSource = LoaiTinTuc_BLL.LayRaTatCa();
                this.ddl_LTT.DataBind();
                // IndexOf gives -1 when no item has that value, which clears the selection.
                this.ddl_LTT.SelectedIndex = this.ddl_LTT.Items.IndexOf(this.ddl_LTT.Items.FindByValue(_tintuc.LoaiTin_ID.ToString()));
            }
        }
        else
        {
            Response.Redirect("DanhSachTinTuc.aspx");
        }
    }
    protected void btn_LuuLai_Click(object sender, EventArgs e)
    {
        long id = long.Parse(Request.QueryString["ID"].ToString());
        // Reading the row again means every other column is written back unchanged by Sua.
        TinTuc _tintuc = TinTuc_BLL.LayRaTheoID(id);
        _tintuc.LoaiTin_ID = long.Parse(this.ddl_LTT.SelectedValue);
        TinTuc_BLL.Sua(_tintuc);
        Response.Redirect("ChiTietTinTuc.aspx?ID=" + id);
    }
}
