/*
 * Shows one advertising setting, picked by the ten query key, with a title and its stored value.
 * The edit button goes to SuaQuangCao.aspx with the same key, and a request without a key is
 * redirected home.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class quantri_QuangCao : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["ten"] != null)
        {
            string khoa = Request.QueryString["ten"].ToString();
            CauHinhHeThong quangCao = CauHinhHeThong_BLL.LayRaTheoKhoa(khoa);
            ltlTieuDe.Text = "Quảng cáo phải";
            // Any key other than QuangCaoTrai keeps the right-side title.
            if ("QuangCaoTrai".Equals(quangCao.TenKhoa))
            {
                ltlTieuDe.Text = "Quảng cáo trái";
            }
            ltlChiTiet.Text = quangCao.GiaTriKhoa;
        }
        else
        {
            Response.Redirect("Default.aspx");
        }
    }
    protected void btnSua_Click(object sender, EventArgs e)
    {
        string khoa = Request.QueryString["ten"].ToString();
        Response.Redirect("SuaQuangCao.aspx?ten=" + khoa);
    }
}
