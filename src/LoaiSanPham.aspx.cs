/*
 * Manages product types on one page: a paged, filterable list in rpt_DS_LSP and a form that either
 * adds a type or edits the chosen one. Row actions arrive as postbacks, and Page_Load reads their
 * source and argument straight from the form fields. Page_Load handles delete, edit and page
 * change, then rebinds the list using the group in ddl_Filter_NLSP, or 0 when no group is chosen.
 * ViewState["LSP_ID"] holds the type being edited, and null means the next save adds a new type.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class quantri_LoaiSanPham : System.Web.UI.Page
{
    /// <summary>
    /// Filled by the paging query's out parameter and handed to the pager so it can count pages.
    /// </summary>
    protected int totalRecord;
    /// <summary>
    /// As a plain field it starts at 1 on every request; only an edit or page-change postback moves
    /// it.
    /// </summary>
    private int pageIndex = 1;
    /// <summary>
    /// Overwritten by the pager's PageSize at the start of Page_Load, so 15 only holds until then.
    /// </summary>
    private int pageSize = 15;

    protected void Page_Load(object sender, EventArgs e)
    {
        pageSize = control_PhanTrang.PageSize;

        // A null source means the request was not raised through the form's event fields, so no
        // row action applies.
        if (Request.Form.Get(postEventSourceID) != null)
        {
            string sourceID = Request.Form.Get(postEventSourceID).ToString();
            string argument = Request.Form.Get(postEventArgumentID).ToString();

            if (sourceID.Equals("xoa_LSP"))
            {
                long ID = long.Parse(argument);
                LoaiSanPham_BLL.Xoa(ID);
                // The list goes back to the first page, and the pager with it.
                control_PhanTrang.CurrentPageIndex = pageIndex;
                this.ViewState["LSP_ID"] = null;
            }
            if (sourceID.Equals("sua_LSP"))
            {
                long ID = long.Parse(argument);
                // Editing keeps the list on the page the pager shows.
                pageIndex = control_PhanTrang.CurrentPageIndex;
                LoaiSanPham _loaisp = LoaiSanPham_BLL.LayRaTheoID(ID);
                this.txt_TieuDe.Text = _loaisp.TieuDe;
                this.txt_MoTa.Text = _loaisp.MoTa;
                // FindByValue returns null when the group is not listed, and IndexOf then gives
                // -1, which clears the selection.
                this.ddl_NLSP.SelectedIndex = this.ddl_NLSP.Items.IndexOf(this.ddl_NLSP.Items.FindByValue(_loaisp.NLSP_ID.ToString()));
                this.txt_ThuTu.Text = _loaisp.SoThuTu.ToString();
                // Stored as text, which btn_LuuLai_Click parses back to choose update over insert.
                this.ViewState["LSP_ID"] = ID.ToString();
            }
            if (sourceID.Equals("PageIndex"))
            {
                // Example: argument "3" sets pageIndex to 3, and the query below fetches the third
                // block of pageSize rows.
                pageIndex = int.Parse(argument);
                control_PhanTrang.CurrentPageIndex = pageIndex;
                //Reset
                this.txt_TieuDe.Text = "";
                this.txt_MoTa.Text = "";
                // Index 0 is the "choose" item that ddl_NLSP_DataBound inserts.
                this.ddl_NLSP.SelectedIndex = 0;
                this.txt_ThuTu.Text = "";
                this.ViewState["LSP_ID"] = null;
            }
        }

        // The drop-downs are filled only on the first request; afterwards their items return from
        // view state, so the chosen filter survives postbacks.
        if (!this.Page.IsPostBack)
        {
            ddl_NLSP.DataSource = NhomLoaiSanPham_BLL.LayRaTatCa();
            ddl_NLSP.DataBind();

            ddl_Filter_NLSP.DataSource = NhomLoaiSanPham_BLL.LayRaTatCa();
            ddl_Filter_NLSP.DataBind();
            // A group in the query string pre-filters the list and preselects that group in the
            // filter.
            if (Request.QueryString["NLSP_ID"] != null)
            {
                long ID = long.Parse(Request.QueryString["NLSP_ID"].ToString());
                rpt_DS_LSP.DataSource = LoaiSanPham_BLL.LayRaTatCa_PhanTrang(ID, pageIndex, pageSize, out totalRecord);
                ddl_Filter_NLSP.SelectedIndex = ddl_Filter_NLSP.Items.IndexOf(ddl_Filter_NLSP.Items.FindByValue(ID.ToString()));
            }
            else
            {
                rpt_DS_LSP.DataSource = LoaiSanPham_BLL.LayRaTatCa_PhanTrang(0,pageIndex,pageSize,out totalRecord);
            }
        }
        else if (!string.IsNullOrEmpty(ddl_Filter_NLSP.SelectedValue))
        {
            // On postbacks the filter drop-down decides the list; its empty "all" item falls
            // through to the branch below, which uses group 0.
            long ID = long.Parse(ddl_Filter_NLSP.SelectedValue);
            rpt_DS_LSP.DataSource = LoaiSanPham_BLL.LayRaTatCa_PhanTrang(ID, pageIndex, pageSize, out totalRecord);
        }
        else
        {
            rpt_DS_LSP.DataSource = LoaiSanPham_BLL.LayRaTatCa_PhanTrang(0, pageIndex, pageSize, out totalRecord);
        }
        // Set after each query so the pager matches the rows just fetched.
        control_PhanTrang.TotalRecord = totalRecord;
        rpt_DS_LSP.DataBind();

        // Hidden here and made visible only by a save, so a message shows for one request.
        this.ltlMessage.Visible = false;
    }

    protected void btn_LuuLai_Click(object sender, EventArgs e)
    {
        if (this.ViewState["LSP_ID"] == null)
        {
            LoaiSanPham _loaisp = new LoaiSanPham();
            _loaisp.TieuDe = this.txt_TieuDe.Text;
            _loaisp.MoTa = this.txt_MoTa.Text;
            // Parsing throws if the empty "choose" item is still selected, and short.Parse throws
            // on an empty or non-numeric order.
            _loaisp.NLSP_ID = long.Parse(this.ddl_NLSP.SelectedValue);
            _loaisp.SoThuTu = short.Parse(this.txt_ThuTu.Text);
            LoaiSanPham_BLL.ThemMoi(_loaisp);
            ltlMessage.Text = "Thêm mới thành công!";
        }
        else
        {
            long ID = long.Parse(this.ViewState["LSP_ID"].ToString());
            // Reloads the stored row and overwrites only the fields on the form before saving.
            LoaiSanPham _loaisp = LoaiSanPham_BLL.LayRaTheoID(ID);

            _loaisp.TieuDe = this.txt_TieuDe.Text;
            _loaisp.MoTa = this.txt_MoTa.Text;
            _loaisp.NLSP_ID = long.Parse(this.ddl_NLSP.SelectedValue);
            _loaisp.SoThuTu = short.Parse(this.txt_ThuTu.Text);
            LoaiSanPham_BLL.Sua(_loaisp);
            ltlMessage.Text = "Sửa thành công!";
            this.ViewState["LSP_ID"] = null;
        }
        ltlMessage.Visible = true;
        // Page_Load bound the list before this click handler ran, so it is bound again to show the
        // saved row.
        CapNhatBangDanhSach();
    }
    
    private void CapNhatBangDanhSach()
    {
        // Moves the filter to the group just saved so the saved type appears in the list; this
        // must run before the reset below sets ddl_NLSP back to its placeholder.
        this.ddl_Filter_NLSP.SelectedIndex = this.ddl_Filter_NLSP.Items.IndexOf(this.ddl_Filter_NLSP.Items.FindByValue(this.ddl_NLSP.SelectedValue));
        // pageIndex is whatever this request's Page_Load left, which is 1 unless a row action
        // changed it.
        rpt_DS_LSP.DataSource = LoaiSanPham_BLL.LayRaTatCa_PhanTrang(long.Parse(this.ddl_Filter_NLSP.SelectedValue), pageIndex, pageSize, out totalRecord);
        control_PhanTrang.TotalRecord = totalRecord;
        rpt_DS_LSP.DataBind();
        this.txt_TieuDe.Text = "";
        this.txt_MoTa.Text = "";
        this.ddl_NLSP.SelectedIndex = 0;
        this.txt_ThuTu.Text = "";
    }

    protected void ddl_NLSP_DataBound(object sender, EventArgs e)
    {
        // ListItem equality compares text and value, so the placeholder is added only once even if
        // DataBound fires again.
        ListItem _templistitem = new ListItem("--- Hãy chọn ---", "");
        if (!this.ddl_NLSP.Items.Contains(_templistitem))
        {
            this.ddl_NLSP.Items.Insert(0, _templistitem);
        }
    }
    protected void ddl_Filter_NLSP_DataBound(object sender, EventArgs e)
    {
        // Page_Load treats this empty value as no filter.
        ListItem _templistitem = new ListItem("--- Tất cả ---", "");
        if (!this.ddl_Filter_NLSP.Items.Contains(_templistitem))
        {
            this.ddl_Filter_NLSP.Items.Insert(0, _templistitem);
        }
    }
    /// <summary>
    /// Only clears the form; Page_Load runs before this handler and already bound the list for the
    /// newly selected group.
    /// </summary>
    protected void ddl_Filter_NLSP_SelectedIndexChanged(object sender, EventArgs e)
    {
        //Reset
        this.txt_TieuDe.Text = "";
        this.txt_MoTa.Text = "";
        this.ddl_NLSP.SelectedIndex = 0;
        this.txt_ThuTu.Text = "";
        this.ViewState["LSP_ID"] = null;
    }
    protected void btn_HuyBo_Click(object sender, EventArgs e)
    {
        //Reset
        this.txt_TieuDe.Text = "";
        this.txt_MoTa.Text = "";
        this.ddl_NLSP.SelectedIndex = 0;
        this.txt_ThuTu.Text = "";
        this.ViewState["LSP_ID"] = null;
    }
}
