/*
 * Lists products for administration in a paged repeater, filtered by a group dropdown and a
 * dependent type dropdown. A filter left on its empty "all" entry is sent to
 * SanPham_BLL.LayRaTheoNLSPVaLSP as 0. The first request fills the groups and the unfiltered first
 * page. Later requests read the posted event target to delete, edit or page, and the dropdown
 * handlers reload for a new filter. Each reload gives the pager control the record count.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class quantri_DanhSachSanPham : System.Web.UI.Page
{
    protected int totalRecord;
    /// <summary>
    /// Reset to 1 on each request, because the page object is new. Only a PageIndex post changes
    /// it, so filter changes and deletes load page 1.
    /// </summary>
    private int pageIndex = 1;
    private int pageSize = 15;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            ddl_NLSP.DataSource = NhomLoaiSanPham_BLL.LayRaTatCa();
            ddl_NLSP.DataBind();

            rpt_DS_SanPham.DataSource = SanPham_BLL.LayRaTheoNLSPVaLSP(0, 0, pageIndex, pageSize, out totalRecord);
            rpt_DS_SanPham.DataBind();
            control_PhanTrang.TotalRecord = totalRecord;
        }

        // postEventSourceID and postEventArgumentID name the posted event target and argument
        // fields, so script posts with the targets xoa_SP, sua_SP or PageIndex come through here.
        // The argument is a product ID or a page number, and a non-numeric one throws in Parse.
        if (Request.Form.Get(postEventSourceID) != null)
        {
            string eventSourceID = Request.Form.Get(postEventSourceID).ToString();
            string eventArgument = Request.Form.Get(postEventArgumentID).ToString();

            if (eventSourceID.Equals("xoa_SP"))
            {
                long ID = long.Parse(eventArgument);
                // The pictures go with the product, as on its detail page; the shared placeholder
                // stays.
                SanPham sanPham = SanPham_BLL.LayRaTheoID(ID);
                // File.Delete does not throw for a missing file, so a product whose pictures are
                // already gone can still be deleted, as long as the folders exist.
                if (sanPham.AnhDaiDien != "noimage.jpg")
                {
                    System.IO.File.Delete(Server.MapPath("../images/sanpham/thumb/" + sanPham.AnhDaiDien));
                    System.IO.File.Delete(Server.MapPath("../images/sanpham/" + sanPham.AnhDaiDien));
                }
                SanPham_BLL.Xoa(ID);
                // After a delete the list is reloaded on the first page, and the pager with it,
                // keeping the chosen group and type.
                control_PhanTrang.CurrentPageIndex = pageIndex;
                rpt_DS_SanPham.DataSource = SanPham_BLL.LayRaTheoNLSPVaLSP(string.IsNullOrEmpty(ddl_NLSP.SelectedValue) ? 0 : long.Parse(ddl_NLSP.SelectedValue),
                    string.IsNullOrEmpty(ddl_LSP.SelectedValue) ? 0 : long.Parse(ddl_LSP.SelectedValue), pageIndex, pageSize, out totalRecord);
                rpt_DS_SanPham.DataBind();
                control_PhanTrang.TotalRecord = totalRecord;
            }
            if (eventSourceID.Equals("sua_SP"))
            {
                long ID = long.Parse(eventArgument);
                Response.Redirect("SuaSanPham.aspx?ID=" + ID);
            }
            if (eventSourceID.Equals("PageIndex"))
            {
                pageIndex = int.Parse(eventArgument);
                control_PhanTrang.CurrentPageIndex = pageIndex;
                // The filters are read back from the dropdowns, whose selections survive the
                // postback, so paging stays inside the chosen group and type.
                long nhomLoaiSanPham = 0;
                if (!string.IsNullOrEmpty(ddl_NLSP.SelectedValue))
                {
                    nhomLoaiSanPham = long.Parse(ddl_NLSP.SelectedValue);
                }
                long loaiSanPham = 0;
                if (!string.IsNullOrEmpty(ddl_LSP.SelectedValue))
                {
                    loaiSanPham = long.Parse(ddl_LSP.SelectedValue);
                }
                rpt_DS_SanPham.DataSource = SanPham_BLL.LayRaTheoNLSPVaLSP(nhomLoaiSanPham, loaiSanPham, pageIndex, pageSize, out totalRecord);
                rpt_DS_SanPham.DataBind();
                control_PhanTrang.TotalRecord = totalRecord;
            }
        }

    }

    /// <summary>
    /// A chosen group rebinds the type list to its types and shows its products; the empty entry
    /// empties the type list and shows everything. The type list is bound last in both cases, and
    /// PreRender then restores its "all" entry.
    /// </summary>
    protected void ddl_NLSP_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(ddl_NLSP.SelectedValue))
        {
            long nhomLoaiSanPham = long.Parse(ddl_NLSP.SelectedValue);
            ddl_LSP.DataSource = LoaiSanPham_BLL.LayRaTheoNLSP(nhomLoaiSanPham);
            rpt_DS_SanPham.DataSource = SanPham_BLL.LayRaTheoNLSPVaLSP(nhomLoaiSanPham, 0, pageIndex, pageSize, out totalRecord);
            control_PhanTrang.TotalRecord = totalRecord;
            rpt_DS_SanPham.DataBind();
        }
        else
        {
            ddl_LSP.DataSource = null;
            ddl_LSP.Items.Clear();
            rpt_DS_SanPham.DataSource = SanPham_BLL.LayRaTheoNLSPVaLSP(0, 0, pageIndex, pageSize, out totalRecord);
            control_PhanTrang.TotalRecord = totalRecord;
            rpt_DS_SanPham.DataBind();
        }
        ddl_LSP.DataBind();
    }
    /// <summary>
    /// A chosen type is queried with group 0, so the type alone filters. Clearing the type falls
    /// back to the chosen group, and with neither set nothing is reloaded.
    /// </summary>
    protected void ddl_LSP_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(ddl_LSP.SelectedValue))
        {
            long loaiSanPham = long.Parse(ddl_LSP.SelectedValue);
            rpt_DS_SanPham.DataSource = SanPham_BLL.LayRaTheoNLSPVaLSP(0, loaiSanPham, pageIndex, pageSize, out totalRecord);
            control_PhanTrang.TotalRecord = totalRecord;
            rpt_DS_SanPham.DataBind();
        }
        else if (!string.IsNullOrEmpty(ddl_NLSP.SelectedValue))
        {
            long nhomLoaiSanPham = long.Parse(ddl_NLSP.SelectedValue);
            rpt_DS_SanPham.DataSource = SanPham_BLL.LayRaTheoNLSPVaLSP(nhomLoaiSanPham, 0, pageIndex, pageSize, out totalRecord);
            control_PhanTrang.TotalRecord = totalRecord;
            rpt_DS_SanPham.DataBind();
        }
    }
    /// <summary>
    /// The "all" entry is added only on the first bind. On postbacks the items, including it, come
    /// back from view state, and Contains compares text and value, so it is not added twice.
    /// </summary>
    protected void ddl_NLSP_DataBound(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            ListItem itemDefault = new ListItem("--- Tất cả ---", "");
            if (!ddl_NLSP.Items.Contains(itemDefault))
            {
                ddl_NLSP.Items.Insert(0, itemDefault);
            }
        }
    }
    protected void ddl_LSP_DataBound(object sender, EventArgs e)
    {
    }
    protected void ddl_NLSP_PreRender(object sender, EventArgs e)
    {
        
    }
    /// <summary>
    /// Runs on every request after the handlers, so the type list starts with "all" even after
    /// being cleared or rebound.
    /// </summary>
    protected void ddl_LSP_PreRender(object sender, EventArgs e)
    {
        ListItem itemDefault = new ListItem("--- Tất cả ---", "");
        if (!ddl_LSP.Items.Contains(itemDefault))
        {
            ddl_LSP.Items.Insert(0, itemDefault);
        }
    }
}
