/*
 * Maintains product groups, each with a title, description and order number. Page_Load handles
 * delete and edit postbacks read from the form's event fields, then binds the repeater on every
 * request. ViewState["NLSP_ID"] marks the group being edited. A save updates that group when the
 * marker is set and adds a new one when it is null, then CapNhatBangDanhSach clears the form and
 * rebinds.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class quantri_NhomLoaiSanPham : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Form.Get(postEventSourceID) != null)
        {
            string sourceID = Request.Form.Get(postEventSourceID).ToString();
            string argument = Request.Form.Get(postEventArgumentID).ToString();
            if (sourceID.Equals("xoa_NLSP"))
            {
                long ID = long.Parse(argument);
                NhomLoaiSanPham_BLL.Xoa(ID);
                // Clears the edit marker in case the deleted group was the one being edited, so a
                // later save does not try to update a removed row.
                this.ViewState["NLSP_ID"] = null;
            }
            if (sourceID.Equals("sua_NLSP"))
            {
                long ID = long.Parse(argument);
                NhomLoaiSanPham _nhom = NhomLoaiSanPham_BLL.LayRaTheoID(ID);
                this.txt_TenNhom.Text = _nhom.TieuDe;
                this.txt_MoTa.Text = _nhom.MoTa;
                // SoThuTu is shown as text here and read back with short.Parse on save.
                this.txtSTT.Text = _nhom.SoThuTu.ToString();
                this.ViewState["NLSP_ID"] = ID.ToString();

            }

        }
        rpt_NLSP.DataSource = NhomLoaiSanPham_BLL.LayRaTatCa();
        this.Page.DataBind();
        // Hidden on every request; a save makes it visible after this point.
        this.ltlMessage.Visible = false;

    }

    protected void btn_LuuLai_Click(object sender, EventArgs e)
    {
        if (this.ViewState["NLSP_ID"] == null)
        { 
            NhomLoaiSanPham _nhom=new NhomLoaiSanPham();
            _nhom.TieuDe=this.txt_TenNhom.Text;
            _nhom.MoTa = this.txt_MoTa.Text;
            // short.Parse throws on an empty box or on a number outside -32768 to 32767, and then
            // no group is added.
            _nhom.SoThuTu =short.Parse(this.txtSTT.Text);
            NhomLoaiSanPham_BLL.ThemMoi(_nhom);
            this.ltlMessage.Text = "Thêm mới thành công!";
            this.ltlMessage.Visible = true;
            CapNhatBangDanhSach();
        }
        else
        {
            long ID = long.Parse(this.ViewState["NLSP_ID"].ToString());
            // Reloads the stored group so that fields not on the form keep their values.
            NhomLoaiSanPham _nhom = NhomLoaiSanPham_BLL.LayRaTheoID(ID);
            _nhom.TieuDe = this.txt_TenNhom.Text;
            _nhom.MoTa = this.txt_MoTa.Text;
            _nhom.SoThuTu = short.Parse(this.txtSTT.Text);
            NhomLoaiSanPham_BLL.Sua(_nhom);
            this.ltlMessage.Text = "Sửa thành công!";
            this.ltlMessage.Visible = true;
            CapNhatBangDanhSach();
        }

    }

    /// <summary>
    /// Needed after a save because Page_Load bound the list before the click handler ran.
    /// </summary>
    private void CapNhatBangDanhSach()
    {
        txt_TenNhom.Text = "";
        txt_MoTa.Text = "";
        txtSTT.Text = "";
        this.ViewState["NLSP_ID"] = null;
        rpt_NLSP.DataSource = NhomLoaiSanPham_BLL.LayRaTatCa();
        this.Page.DataBind();
    }

    /// <summary>
    /// Resets the form and the edit marker without touching the list.
    /// </summary>
    protected void btn_HuyBo_Click(object sender, EventArgs e)
    {
        txt_TenNhom.Text = "";
        txt_MoTa.Text = "";
        txtSTT.Text = "";
        this.ViewState["NLSP_ID"] = null;
    }
}
