/*
 * Lists LienHe records fifteen per page with control_PhanTrang as the pager, driven by raw
 * postbacks. xoa_LH deletes the record whose id is the event argument and reloads page 1.
 * PageIndex loads the page number it carries. A first visit shows page 1; other postbacks leave
 * the repeater with the items kept in its view state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class quantri_LienHe : System.Web.UI.Page
{
    /// <summary>
    /// Reset to 1 on every request; only a PageIndex postback changes it.
    /// </summary>
    private int pageIndex = 1;
    private int pageSize = 15;
    protected int totalRecord;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            this.rpt_DS_LienHe.DataSource = LienHe_BLL.LayRaTatCa(pageIndex,pageSize,out totalRecord);
            this.rpt_DS_LienHe.DataBind();
            this.control_PhanTrang.TotalRecord = totalRecord;
        }
        // Runs on every request. Each action rebinds the repeater and passes the new total to the
        // pager.
        if (Request.Form.Get(postEventSourceID) != null)
        {
            string PostBackControl = Request.Form.Get(postEventSourceID).ToString();
            string Value = Request.Form.Get(postEventArgumentID).ToString();
            if (PostBackControl.Equals("xoa_LH"))
            {
                long id = long.Parse(Value);
                LienHe_BLL.Xoa(id);
                // The list goes back to the first page, and the pager with it.
                this.control_PhanTrang.CurrentPageIndex = this.pageIndex;
                this.rpt_DS_LienHe.DataSource = LienHe_BLL.LayRaTatCa(pageIndex,pageSize,out totalRecord);
                this.rpt_DS_LienHe.DataBind();
                this.control_PhanTrang.TotalRecord = totalRecord;
            }
            if (PostBackControl.Equals("PageIndex"))
            {
                // For example, argument 2 asks LayRaTatCa for rows of page 2 at 15 per page, and
                // totalRecord comes back for the pager.
                this.pageIndex = int.Parse(Value);
                this.control_PhanTrang.CurrentPageIndex = this.pageIndex;
                this.rpt_DS_LienHe.DataSource = LienHe_BLL.LayRaTatCa(pageIndex, pageSize, out totalRecord);
                this.rpt_DS_LienHe.DataBind();
                this.control_PhanTrang.TotalRecord = totalRecord;
            }
        }

    }
}
