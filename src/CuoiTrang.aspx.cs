/*
 * Displays the stored value for configuration key CuoiTrang in a literal, and the edit button goes
 * to SuaCuoiTrang.aspx, which saves that same key.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class quantri_CuoiTrang : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        CauHinhHeThong cauhinhhethong = CauHinhHeThong_BLL.LayRaTheoKhoa("CuoiTrang");

        // The stored text is put into the literal as it is, so any markup it holds is rendered.
        this.ltlChiTiet.Text = cauhinhhethong.GiaTriKhoa;  
    }
    protected void btnSua_Click(object sender, EventArgs e)
    {
        Response.Redirect("SuaCuoiTrang.aspx");  
    }
}
