/*
 * Edits the ChiTiet text of the TrangDong entry whose key comes in the ten query value; without
 * that value the page goes to Default.aspx. The title is shown on every request, but the editor is
 * filled only on first load. Save and cancel both return to TrangDong.aspx with the same key.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class quantri_SuaTrangDong : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {     
        if (Request.QueryString["ten"] != null)
        {
            string khoa = Request.QueryString["ten"].ToString();
            TrangDong _trangdong = TrangDong_BLL.LayRaTheoID(khoa);
            this.ltlTieuDe.Text = _trangdong.TieuDe;
            // Guarded so a postback keeps the text the user typed instead of reloading the stored
            // text.
            if (!this.Page.IsPostBack)
            {
                this.txt_ThongTinChiTiet.Value = _trangdong.ChiTiet;
                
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
        // Read fresh with only ChiTiet replaced, so the other stored fields, such as TieuDe, are
        // written back unchanged.
        TrangDong _trangdong = TrangDong_BLL.LayRaTheoID(khoa);
        _trangdong.ChiTiet = this.txt_ThongTinChiTiet.Value;
        TrangDong_BLL.Sua(_trangdong);
        Response.Redirect("TrangDong.aspx?ten=" + khoa);

    }
    protected void btnHuyBo_Click(object sender, EventArgs e)
    {
        string khoa = Request.QueryString["ten"].ToString();
        Response.Redirect("TrangDong.aspx?ten=" + khoa);
    }
}
