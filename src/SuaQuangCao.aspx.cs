/*
 * Edits the text of one site setting whose key comes from ?ten=. The value fills the box on first
 * load. Lưu lại stores the box and Hủy bỏ discards it, and both go back to QuangCao.aspx with the
 * same key.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class quantri_SuaQuangCao : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["ten"] != null)
        {
            CauHinhHeThong quangCao = CauHinhHeThong_BLL.LayRaTheoKhoa(Request.QueryString["ten"].ToString());
            if (!this.Page.IsPostBack)
            {
                // Filled only on the first request, so the text posted back on Lưu lại is not
                // overwritten before the click handler reads it.
                this.txt_ThongTinChiTiet.Value = quangCao.GiaTriKhoa;
            }
        }
        else
        {
            Response.Redirect("Default.aspx");
        }
    }
    protected void btnLuuLai_Click(object sender, EventArgs e)
    {
        string khoa = Request.QueryString["ten"].ToString();
        // Expects a row for the key, since LayRaTheoKhoa returns null when there is none.
        CauHinhHeThong quangCao = CauHinhHeThong_BLL.LayRaTheoKhoa(khoa);
        quangCao.GiaTriKhoa = this.txt_ThongTinChiTiet.Value;
        CauHinhHeThong_BLL.Sua(quangCao);
        Response.Redirect("QuangCao.aspx?ten=" + khoa);
    }
    protected void btnHuyBo_Click(object sender, EventArgs e)
    {
        string khoa = Request.QueryString["ten"].ToString();
        Response.Redirect("QuangCao.aspx?ten=" + khoa);
    }
}
