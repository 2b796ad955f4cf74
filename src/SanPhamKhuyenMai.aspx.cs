/*
 * Lists what SanPham_BLL.LayRaCacSanPhamMoi returns, binding the repeater on every request, and
 * answers a sua_SP postback with a redirect to SuaSanPham.aspx carrying the posted id.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class quantri_SanPhamKhuyenMai : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Bound before the postback check, so the list is read even on a request that ends in a
        // redirect.
        this.rpt_DS_SanPham.DataSource = SanPham_BLL.LayRaCacSanPhamMoi();
        this.rpt_DS_SanPham.DataBind();

        if (Request.Form.Get(postEventSourceID) != null)
        {
            string PostBackControl = Request.Form.Get(postEventSourceID).ToString();
            string Value = Request.Form.Get(postEventArgumentID).ToString();
            if (PostBackControl.Equals("sua_SP"))
            {
                long id = long.Parse(Value);
                Response.Redirect("SuaSanPham.aspx?ID=" + id);
            }
        }
    }
}
