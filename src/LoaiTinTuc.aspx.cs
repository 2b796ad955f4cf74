/*
 * Lists news types and edits them through a single name box. Page_Load handles delete and
 * edit-selection postbacks read from the form's event fields, then rebinds the repeater and the
 * whole page on every request. ViewState["LTT_ID"] holds the type being edited. When it is null a
 * save adds a new type; otherwise the save updates that type.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class quantri_LoaiTinTuc : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Form.Get(postEventSourceID) != null)
        {
            string sourceID = Request.Form.Get(postEventSourceID).ToString();
            string argument = Request.Form.Get(postEventArgumentID).ToString();
            if (sourceID.Equals("xoa_LTT"))
            {
                long ID = long.Parse(argument);
                LoaiTinTuc_BLL.Xoa(ID);
                // A type chosen for editing may be the one just deleted, so the next save adds.
                this.ViewState["LTT_ID"] = null;
            }
            if (sourceID.Equals("sua_LTT"))
            {
                long ID = long.Parse(argument);
                LoaiTinTuc _ltt = LoaiTinTuc_BLL.LayRaTheoID(ID);
                txt_TenLoai.Text = _ltt.Ten;
                // btn_LuuLai_Click reads this on the next postback to choose update over insert.
                this.ViewState["LTT_ID"] = ID.ToString();

            }

        }
        // Bound after the delete above, so the removed row is not listed.
        rpt_LTT.DataSource = LoaiTinTuc_BLL.LayRaTatCa();
        this.Page.DataBind();
        this.ltlMessage.Visible = false;

    }

    protected void btn_LuuLai_Click(object sender, EventArgs e)
    {
        if (this.ViewState["LTT_ID"] == null)
        {
            LoaiTinTuc _ltt = new LoaiTinTuc();
            _ltt.Ten = this.txt_TenLoai.Text;
            LoaiTinTuc_BLL.ThemMoi(_ltt);
            this.ltlMessage.Text = "Thêm mới thành công!";
            this.ltlMessage.Visible = true;
            // Page_Load bound the list before this handler ran, so it is rebound to include the
            // new type.
            CapNhatBangDanhSach();
        }
        else
        {
            long ID = long.Parse(this.ViewState["LTT_ID"].ToString());
            LoaiTinTuc _ltt = LoaiTinTuc_BLL.LayRaTheoID(ID);
            _ltt.Ten = this.txt_TenLoai.Text;
            LoaiTinTuc_BLL.Sua(_ltt);
            this.ltlMessage.Text = "Sửa thành công!";
            this.ltlMessage.Visible = true;
            CapNhatBangDanhSach();
        }

    }

    /// <summary>
    /// Clears the edit marker so the next save adds a new type, then binds the fresh list.
    /// </summary>
    private void CapNhatBangDanhSach()
    {
        txt_TenLoai.Text = "";
        this.ViewState["LTT_ID"] = null;
        rpt_LTT.DataSource = LoaiTinTuc_BLL.LayRaTatCa();
        this.Page.DataBind();
    }

    /// <summary>
    /// Resets only the form and the edit marker; the list is left as Page_Load bound it.
    /// </summary>
    protected void btn_HuyBo_Click(object sender, EventArgs e)
    {
        txt_TenLoai.Text = "";
        this.ViewState["LTT_ID"] = null;
    }
}
