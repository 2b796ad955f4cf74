/*
 * Shows the title and ChiTiet of the TrangDong entry whose key is the ten query value, sends
 * requests without it to Default.aspx, and passes the same key to SuaTrangDong.aspx for editing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class quantri_TrangDong : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["ten"] != null)
        {
            string khoa = Request.QueryString["ten"].ToString();
            TrangDong td = TrangDong_BLL.LayRaTheoID(khoa);
            ltlTieuDe.Text = td.TieuDe;
            // ChiTiet goes into a literal unchanged, so stored markup is rendered as markup.
            ltlChiTiet.Text = td.ChiTiet;
        }
        else
        {
            Response.Redirect("Default.aspx");
        }
    }
    protected void btnSua_Click(object sender, EventArgs e)
    {
        string khoa = Request.QueryString["ten"].ToString();
        Response.Redirect("SuaTrangDong.aspx?ten=" + khoa);
    }
}
