/*
 * Lets an admin mark one product, given by ?ID=, in two categories. On first load the page shows
 * the product's name and ticks the two boxes from SanPham_BLL. Saving writes both boxes back and
 * goes to the product's detail page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class quantri_PhanLoaiSanPham : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["ID"] != null)
        {
            // A non-numeric ID makes long.Parse throw a FormatException.
            long id = long.Parse(Request.QueryString["ID"].ToString());
            this.ltlTen.Text = SanPham_BLL.LayRaTheoID(id).Ten;
            // The boxes are read only on the first request, so the ticks posted back are kept.
            if (!this.Page.IsPostBack)
            {
                this.chk_sanphamhot.Checked = SanPham_BLL.KiemTraSanPhamHot(id);
                this.chk_sanphamkhuyenmai.Checked = SanPham_BLL.KiemtraSanphamMoi(id);
            }
        }
        else
        {
            // Without ?ID= the page goes straight back to the product list.
            Response.Redirect("DanhSachSanPham.aspx");
        }
    }
    protected void btn_LuuLai_Click(object sender, EventArgs e)
    {
        long id = long.Parse(Request.QueryString["ID"].ToString());
        SanPham_BLL.ThemVaoLoaiSanPhamHot(id, this.chk_sanphamhot.Checked);
        SanPham_BLL.ThemVaoLoaiSanPhamMoi(id, this.chk_sanphamkhuyenmai.Checked);
        Response.Redirect("ChiTietSanPham.aspx?ID=" + id);
    }
}
