/*
 * Edits the value stored under configuration key CuoiTrang. The editor is filled on the first
 * visit. The save button reads the key again, replaces its value with the editor text, writes it
 * back and returns to CuoiTrang.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class quantri_SuaCuoiTrang : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        CauHinhHeThong cauhinhhethong = CauHinhHeThong_BLL.LayRaTheoKhoa("CuoiTrang");
        // Filled only on the first visit; on a postback this would overwrite the text the user
        // just posted.
        if (!this.Page.IsPostBack)
        {            
            this.txt_ThongTinChiTiet.Value = cauhinhhethong.GiaTriKhoa;
        }
    }
    protected void btnLuuLai_Click(object sender, EventArgs e)
    {
        // Read again rather than kept from Page_Load, so the object written back is the current
        // stored one with only GiaTriKhoa changed.
        CauHinhHeThong cauhinhhethong = CauHinhHeThong_BLL.LayRaTheoKhoa("CuoiTrang");
        cauhinhhethong.GiaTriKhoa = this.txt_ThongTinChiTiet.Value;
        CauHinhHeThong_BLL.Sua(cauhinhhethong);        
        Response.Redirect("CuoiTrang.aspx");  
    }
    protected void btnHuyBo_Click(object sender, EventArgs e)
    {
        Response.Redirect("CuoiTrang.aspx");
    }
}
