/*
 * Creates a new SanPham from a form with cascading group and type lists, an optional price and
 * currency, a rich-text description and an optional picture. The picture is uploaded before
 * saving, written as two resized copies under a dd-MM-yyyy folder, and its relative name is held
 * in ViewState key AnhDaiDien until the save. Saving inserts the record, passes the returned id to
 * ThemVaoLoaiSanPhamHot and ThemVaoLoaiSanPhamMoi when their boxes are ticked, then opens
 * ChiTietSanPham.aspx for it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class quantri_ThemMoiSanPham : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            // The three lists are bound only once; their items survive postbacks in view state.
            // The type list holds every type until a group is chosen.
            this.ddl_NLSP.DataSource = NhomLoaiSanPham_BLL.LayRaTatCa();
            this.ddl_NLSP.DataBind();

            this.ddl_LSP.DataSource = LoaiSanPham_BLL.LayRaTatCa();
            this.ddl_LSP.DataBind();

            this.ddl_DonViTienTe.DataSource = DonViTienTe_BLL.LayRaTatCa();
            this.ddl_DonViTienTe.DataBind();
        }
        else
        {
            // The posted editor text is kept here and restored in Page_PreRender, after the click
            // handlers, so the editor keeps what was typed.
            this.ViewState["ThongTinChiTiet"] = txt_ThongTinChiTiet.Value;
        }
    }
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (this.ViewState["ThongTinChiTiet"] != null)
            this.txt_ThongTinChiTiet.Value = this.ViewState["ThongTinChiTiet"].ToString();
    }
    protected void btn_LuuLai_Click(object sender, EventArgs e)
    {
        SanPham _sanpham = new SanPham();
        _sanpham.Ten = this.txt_TieuDe.Text;
        _sanpham.GioiThieu = this.txt_GioiThieu.Text;
        // If the type list still shows its empty choose item, long.Parse of the empty value throws
        // and nothing is saved.
        _sanpham.LSP_ID = long.Parse(this.ddl_LSP.SelectedValue);
        _sanpham.AnhDaiDien = "noimage.jpg";
        if (this.ViewState["AnhDaiDien"] != null)
            _sanpham.AnhDaiDien = this.ViewState["AnhDaiDien"].ToString();

        // Defaults of price 0 and currency id 1 stay when chk_LienHe is ticked or the price box is
        // empty.
        _sanpham.GiaBan = 0;
        _sanpham.DonViTienTeID = 1;
        if (!this.chk_LienHe.Checked && !String.IsNullOrEmpty(this.txt_GiaBan.Text))
        {
            System.Globalization.NumberStyles styles = System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands;
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("vi-VN");

            // Parsed in vi-VN form with thousands and decimal separators allowed but no sign. For
            // example, 1.250.000 gives 1250000 and 12,5 gives 12.5.
            _sanpham.GiaBan = decimal.Parse(this.txt_GiaBan.Text, styles, culture);
            _sanpham.DonViTienTeID = int.Parse(this.ddl_DonViTienTe.SelectedValue);
        }
        _sanpham.ThongTinChiTiet = this.txt_ThongTinChiTiet.Value;
        


        // Insertion comes first because both list calls below need the id it returns.
        long _new_SanPham_ID = SanPham_BLL.ThemMoi(_sanpham);
        if (this.chk_sanphamhot.Checked)
        {
            SanPham_BLL.ThemVaoLoaiSanPhamHot(_new_SanPham_ID, true);
        }
        if (this.chk_sanphamkhuyenmai.Checked)
        {
            SanPham_BLL.ThemVaoLoaiSanPhamMoi(_new_SanPham_ID, true);
        }

        Response.Redirect("ChiTietSanPham.aspx?ID=" + _new_SanPham_ID.ToString());
        
    }
    protected void ddl_NLSP_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The empty "choose" item gives group 0, which holds no type, so the type list empties.
        long nlsp_id = string.IsNullOrEmpty(this.ddl_NLSP.SelectedValue) ? 0 : long.Parse(this.ddl_NLSP.SelectedValue);
        // Rebinding fires ddl_LSP_DataBound, which puts the empty choose item back at the top.
        this.ddl_LSP.DataSource = LoaiSanPham_BLL.LayRaTheoNLSP(nlsp_id);
        this.ddl_LSP.DataBind();

    }
    protected void ddl_NLSP_DataBound(object sender, EventArgs e)
    {
        // Added only on the first bind; the group list is not rebound on postbacks, so its item
        // remains.
        if (!this.Page.IsPostBack)
        {
            ListItem itemDefault = new ListItem("--- Hãy chọn ---", "");
            this.ddl_NLSP.Items.Insert(0, itemDefault);
        }
    }
    protected void ddl_LSP_DataBound(object sender, EventArgs e)
    {
        // Not guarded, because every rebind of the type list replaces its old items, placeholder
        // included.
        ListItem item = new ListItem("--- Hãy chọn ---", "");
        this.ddl_LSP.Items.Insert(0, item);
    }

    protected void btnUpload_Click(object sender, EventArgs e)
    {
        // A new GUID name keeps the uploaded extension, so repeated uploads of the same file never
        // collide.
        string _file_Name = Guid.NewGuid().ToString() + System.IO.Path.GetExtension(ful_Anh.FileName);

        DateTime dtNow = DateTime.Now;
        string strThuMuc = String.Format("{0:dd-MM-yyyy}", dtNow);

        System.IO.Directory.CreateDirectory(Server.MapPath("../images/sanpham/" + strThuMuc));
        string _path = "../images/sanpham/" + strThuMuc + "/" + _file_Name;
        string _path_server = Server.MapPath(_path);
        ThaoTacVoiAnh.ResizeFromStream(_path_server, 540, ful_Anh.FileContent);

        System.IO.Directory.CreateDirectory(Server.MapPath("../images/sanpham/thumb/" + strThuMuc));
        string _path_thumb = "../images/sanpham/thumb/" + strThuMuc + "/" + _file_Name;
        _path_server = Server.MapPath(_path_thumb);
        ThaoTacVoiAnh.ResizeFromStream(_path_server, 150, ful_Anh.FileContent);

        ful_Anh.FileContent.Close();
        this.ViewState["AnhDaiDien"] = strThuMuc + "/" + _file_Name;
        this.img_Anh.ImageUrl = "../images/sanpham/thumb/" + strThuMuc + "/" + _file_Name;

        this.ful_Anh.Visible = false;
        this.btnUpload.Visible = false;
        this.btn_XoaAnh.Visible = true;
    }
    protected void btn_XoaAnh_Click(object sender, EventArgs e)
    {
        // No record exists yet, so only the two files and the ViewState name are removed; a null
        // entry here would make ToString throw.
        string _file_Name_oldfile = this.ViewState["AnhDaiDien"].ToString();
        string _path_thumb_oldFile = Server.MapPath("../images/sanpham/thumb/" + _file_Name_oldfile);
        string _path_oldFile = Server.MapPath("../images/sanpham/" + _file_Name_oldfile);
        System.IO.File.Delete(_path_thumb_oldFile);
        System.IO.File.Delete(_path_oldFile);
        this.ViewState["AnhDaiDien"] = null;

        // Clearing the preview and showing the upload controls returns the form to its no-picture
        // state, so a save now uses the placeholder.
        this.img_Anh.ImageUrl = "";
        this.ful_Anh.Visible = true;
        this.btnUpload.Visible = true;
        this.btn_XoaAnh.Visible = false;
    }
}
