/*
 * Lists TinTuc records fifteen to a page in a repeater, filtered by the type chosen in ddl_LTT,
 * with control_PhanTrang as the pager. Row actions arrive as raw postbacks: the event target names
 * the action (xoa_TT, sua_TT or PageIndex) and the event argument carries an id or a page number.
 * Each reload reads the current filter, fetches that page from TinTuc_BLL.LayRaTheoLoaiTinTuc and
 * hands the total count back to the pager.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class quantri_DanhSachTinTuc : System.Web.UI.Page
{
    /// <summary>
    /// A plain field, so it is 1 again on every request unless a PageIndex postback sets it.
    /// </summary>
    private int pageIndex = 1;
    private int pageSize = 15;
    /// <summary>
    /// Filled through the out parameter of each list query and then passed to the pager.
    /// </summary>
    protected int totalRecord;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            this.ddl_LTT.DataSource = LoaiTinTuc_BLL.LayRaTatCa();
            this.ddl_LTT.DataBind();

            // Type 0 asks for the unfiltered list, the same value the handlers use for the empty
            // Tất cả item.
            this.rpt_DS_TinTuc.DataSource = TinTuc_BLL.LayRaTheoLoaiTinTuc(0, pageIndex, pageSize,out totalRecord);
            this.rpt_DS_TinTuc.DataBind();
            this.control_PhanTrang.TotalRecord = totalRecord;
        }
        // postEventSourceID and postEventArgumentID are the names of the standard __EVENTTARGET
        // and __EVENTARGUMENT form fields. Scripts in the rows can therefore post an action name
        // and a value without a server control.
        if (Request.Form.Get(postEventSourceID) != null)
        {
            string PostBackControl = Request.Form.Get(postEventSourceID).ToString();
            // If a target is posted without an argument, Get returns null and ToString throws.
            string Value = Request.Form.Get(postEventArgumentID).ToString();
            if (PostBackControl.Equals("xoa_TT"))
            {
                long id = long.Parse(Value);
                // The pictures go with the item, as on its detail page; the placeholder has none.
                TinTuc _tintuc = TinTuc_BLL.LayRaTheoID(id);
                if (_tintuc.Anh != "noimage.jpg")
                {
                    System.IO.File.Delete(Server.MapPath("../images/TinTuc/thumb/" + _tintuc.Anh));
                    System.IO.File.Delete(Server.MapPath("../images/TinTuc/" + _tintuc.Anh));
                }
                TinTuc_BLL.Xoa(id);
                // The list goes back to the first page, and the pager with it.
                this.control_PhanTrang.CurrentPageIndex = this.pageIndex;

                // An empty filter value maps to type 0. For example, a selected type whose value
                // is 3 reloads page 1 of type 3.
                this.rpt_DS_TinTuc.DataSource = TinTuc_BLL.LayRaTheoLoaiTinTuc(String.IsNullOrEmpty(this.ddl_LTT.SelectedValue) ? 0 : long.Parse(this.ddl_LTT.SelectedValue), pageIndex, pageSize, out totalRecord);
                this.rpt_DS_TinTuc.DataBind();
                this.control_PhanTrang.TotalRecord = totalRecord;
            }
            // Redirect ends the request, so nothing after it runs for an edit.
            if (PostBackControl.Equals("sua_TT"))
            {
                long id = long.Parse(Value);
                Response.Redirect("SuaTinTuc.aspx?ID=" + id);
            }

            //phân trang
            if (PostBackControl.Equals("PageIndex"))
            {
                // For example, argument 3 fetches the third group of 15 rows for the current
                // filter, and the pager is told it is on page 3.
                this.pageIndex = int.Parse(Value);
                this.control_PhanTrang.CurrentPageIndex = this.pageIndex;

                this.rpt_DS_TinTuc.DataSource = TinTuc_BLL.LayRaTheoLoaiTinTuc(String.IsNullOrEmpty(this.ddl_LTT.SelectedValue) ? 0 : long.Parse(this.ddl_LTT.SelectedValue), pageIndex, pageSize, out totalRecord);
                this.rpt_DS_TinTuc.DataBind();
                this.control_PhanTrang.TotalRecord = totalRecord;
            }
        }
    }
    /// <summary>
    /// Runs after Page_Load on the same postback, with pageIndex still 1, so a changed filter
    /// starts from page 1.
    /// </summary>
    protected void ddl_LTT_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!String.IsNullOrEmpty(this.ddl_LTT.SelectedValue))
        {
            long ltt_id = long.Parse(this.ddl_LTT.SelectedValue);
            this.rpt_DS_TinTuc.DataSource = TinTuc_BLL.LayRaTheoLoaiTinTuc(ltt_id, pageIndex, pageSize, out totalRecord);
            this.control_PhanTrang.TotalRecord = totalRecord;
            this.rpt_DS_TinTuc.DataBind();
        }
        else
        {
            this.rpt_DS_TinTuc.DataSource = TinTuc_BLL.LayRaTheoLoaiTinTuc(0, pageIndex, pageSize, out totalRecord);
            this.control_PhanTrang.TotalRecord = totalRecord;
            this.rpt_DS_TinTuc.DataBind();
        }
    }
    protected void ddl_LTT_DataBound(object sender, EventArgs e)
    {
        // Inserted after binding so the bound items do not replace it; its empty value is what the
        // other handlers turn into type 0.
        ListItem item = new ListItem("--- Tất cả ---", "");
        this.ddl_LTT.Items.Insert(0, item);
    }
}
