/*
 * Edits an existing product named by the ID query value. The first request fills the group, type
 * and currency lists and loads the form from the product. On postbacks the rich-text value is kept
 * in ViewState["ThongTinChiTiet"], and Page_PreRender writes it back. ViewState["AnhDaiDien"]
 * holds the picture's relative path: upload writes two resized copies and sets it, removal deletes
 * the files and resets the product, and save copies it into the product before redirecting to the
 * detail page. The hot and promotion flags are stored through separate calls, not on the product
 * object.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Globalization;

public partial class quantri_SuaSanPham : System.Web.UI.Page
{
    #region Load du lieu

    protected void Page_Load(object sender, EventArgs e)
    {

        if (!this.Page.IsPostBack)
        {
            if (Request.QueryString["ID"] != null)
            {
                long id = long.Parse(Request.QueryString["ID"].ToString());
                SanPham _sanpham = SanPham_BLL.LayRaTheoID(id);
                // The type is loaded only for its group, which selects the group list and decides
                // which types fill ddl_LSP.
                LoaiSanPham _loaisp = LoaiSanPham_BLL.LayRaTheoID(_sanpham.LSP_ID);
                //Bind NLSP, LSP
                this.ddl_NLSP.DataSource = NhomLoaiSanPham_BLL.LayRaTatCa();
                this.ddl_NLSP.DataBind();
                this.ddl_NLSP.SelectedIndex = this.ddl_NLSP.Items.IndexOf(this.ddl_NLSP.Items.FindByValue(_loaisp.NLSP_ID.ToString()));
                this.ddl_LSP.DataSource = LoaiSanPham_BLL.LayRaTheoNLSP(_loaisp.NLSP_ID);
                this.ddl_LSP.DataBind();
                // ddl_LSP is filled with the group's types before the selection is made, so the
                // product's type is among its items.
                this.ddl_LSP.SelectedIndex = this.ddl_LSP.Items.IndexOf(this.ddl_LSP.Items.FindByValue(_loaisp.ID.ToString()));
                //Bind Đơn vị tiền tệ
                this.ddl_DonViTienTe.DataSource = DonViTienTe_BLL.LayRaTatCa();
                this.ddl_DonViTienTe.DataBind();
                this.ddl_DonViTienTe.SelectedIndex = this.ddl_DonViTienTe.Items.IndexOf(this.ddl_DonViTienTe.Items.FindByValue(_sanpham.DonViTienTeID.ToString()));
               //Bind
                this.txt_TieuDe.Text = _sanpham.Ten;
                this.txt_GioiThieu.Text = _sanpham.GioiThieu;
                // AnhDaiDien is relative to the picture folders, so prefixing the thumb folder
                // gives the thumbnail URL.
                this.img_Anh.ImageUrl = "../images/sanpham/thumb/" + _sanpham.AnhDaiDien;
                if (SanPham_BLL.KiemTraSanPhamHot(id))
                {
                    this.chk_sanphamhot.Checked=true;
                }
                if (SanPham_BLL.KiemtraSanphamMoi(id))
                {
                    // The box is set from KiemtraSanphamMoi, and save writes it back through
                    // ThemVaoLoaiSanPhamMoi, so the box and the stored flag match across a load
                    // and save.
                    this.chk_sanphamkhuyenmai.Checked = true;
                }
                // Example: 1500000 shows as 1.500.000, because vi-VN groups thousands with dots;
                // save parses with the same culture.
                this.txt_GiaBan.Text = String.Format(new CultureInfo("vi-VN"), "{0:0,0}", _sanpham.GiaBan);
                this.txt_ThongTinChiTiet.Value = _sanpham.ThongTinChiTiet;
                // The upload controls start hidden and the remove button shown; removing the
                // picture swaps them.
                ful_Anh.Visible = false;
                btnUpload.Visible = false;
                btn_XoaAnh.Visible = true;
                // Kept across postbacks so that save and remove know the current picture.
                this.ViewState["AnhDaiDien"] = _sanpham.AnhDaiDien;
            }
            else { Response.Redirect("DanhSachSanPham.aspx"); }
        }
        else
        {
            // Stored on every postback and written back in Page_PreRender, so the box renders with
            // the text just posted.
            this.ViewState["ThongTinChiTiet"] = this.txt_ThongTinChiTiet.Value;
        }
    }
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (this.ViewState["ThongTinChiTiet"] != null)
        {
            this.txt_ThongTinChiTiet.Value = this.ViewState["ThongTinChiTiet"].ToString();
        }
    }

    #endregion

    #region Xu ly bien co

    protected void btn_LuuLai_Click(object sender, EventArgs e)
    {
        // The product is reloaded and only the form's fields are overwritten.
        long id = long.Parse(Request.QueryString["ID"].ToString());
        SanPham _sanpham = SanPham_BLL.LayRaTheoID(id);
        _sanpham.Ten = this.txt_TieuDe.Text;
        _sanpham.GioiThieu = this.txt_GioiThieu.Text;
        _sanpham.LSP_ID = long.Parse(this.ddl_LSP.SelectedValue);
        // The placeholder is used when no picture is held, for example after btn_XoaAnh_Click
        // cleared ViewState.
        _sanpham.AnhDaiDien = "noimage.jpg";
        if (this.ViewState["AnhDaiDien"] != null)
        {
            _sanpham.AnhDaiDien = this.ViewState["AnhDaiDien"].ToString();
        }
        if (this.chk_sanphamhot.Checked)
        {
            SanPham_BLL.ThemVaoLoaiSanPhamHot(id,true);
        }
        else { SanPham_BLL.ThemVaoLoaiSanPhamHot(id, false); }
        if (this.chk_sanphamkhuyenmai.Checked)
        {
            SanPham_BLL.ThemVaoLoaiSanPhamMoi(id,true);
        }
        else { SanPham_BLL.ThemVaoLoaiSanPhamMoi(id, false); }
        // Price 0 with currency 1 is what gets stored when the contact box is ticked or the price
        // box is empty.
        _sanpham.GiaBan = 0;
        _sanpham.DonViTienTeID = 1;
        if(!chk_LienHe.Checked && !string.IsNullOrEmpty(txt_GiaBan.Text))
        {
          // Example: "1.500.000" parses to 1500000 under vi-VN, where the dot groups thousands and
          // the comma marks decimals.
          _sanpham.GiaBan =decimal.Parse(txt_GiaBan.Text, System.Globalization.NumberStyles.AllowThousands | System.Globalization.NumberStyles.AllowDecimalPoint, new System.Globalization.CultureInfo("vi-VN"));
          _sanpham.DonViTienTeID = int.Parse(this.ddl_DonViTienTe.SelectedValue);
        }
        _sanpham.ThongTinChiTiet = this.txt_ThongTinChiTiet.Value;
        SanPham_BLL.Sua(_sanpham);
        // Redirect ends the request, so the edit form is not rendered again.
        Response.Redirect("ChiTietSanPham.aspx?ID="+id.ToString());
    }

    protected void ddl_NLSP_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The empty "choose" item gives group 0, which holds no type, so the type list empties.
        long NLSP_ID = string.IsNullOrEmpty(ddl_NLSP.SelectedValue) ? 0 : long.Parse(ddl_NLSP.SelectedValue);
        // ddl_LSP is rebound from the new group, which drops its placeholder until
        // ddl_LSP_PreRender adds it back.
        ddl_LSP.DataSource = LoaiSanPham_BLL.LayRaTheoNLSP(NLSP_ID);
        ddl_LSP.DataBind();
    }
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        // A new GUID name keeps uploads from overwriting each other; only the extension comes from
        // the uploaded name.
        string FileName = Guid.NewGuid().ToString() + Path.GetExtension(ful_Anh.FileName);

        // Đưa hình vào thư mục trên server
        DateTime thoiDiemHienTai = System.DateTime.Now;
        // Pictures go into one folder per day, named day-month-year; CreateDirectory does nothing
        // if the folder already exists.
        string thu_muc_anh = string.Format("{0:dd-MM-yyyy}", thoiDiemHienTai);
        Directory.CreateDirectory(Server.MapPath("../images/sanpham/" + thu_muc_anh));// Tạo thư mục chứa hình
        string StringPathHinh = "../images/sanpham/" + thu_muc_anh + "/" + FileName;
        string fileLocation = Server.MapPath(StringPathHinh);
        // Both resized copies are written from the same upload stream, which is closed only after
        // the second copy.
        ThaoTacVoiAnh.ResizeFromStream(fileLocation, 540, this.ful_Anh.FileContent);

        //Uploat hình thu nhỏ
        Directory.CreateDirectory(Server.MapPath("../images/sanpham/thumb/" + thu_muc_anh));// Tạo thư mục chứa hình
        string StringPathHinhThuNho = "../images/sanpham/thumb/" + thu_muc_anh + "/" + FileName;
        fileLocation = Server.MapPath(StringPathHinhThuNho);
        ThaoTacVoiAnh.ResizeFromStream(fileLocation, 150, this.ful_Anh.FileContent);
        ful_Anh.FileContent.Close();

        //Lưu
        this.ViewState["AnhDaiDien"] = thu_muc_anh + "/" + FileName;

        //HienThi
        img_Anh.ImageUrl = "../images/sanpham/thumb/" + thu_muc_anh + "/" + FileName;
        // Swapping the controls lets the page hold only one picture at a time.
        ful_Anh.Visible = false;
        btnUpload.Visible = false;
        btn_XoaAnh.Visible = true;
    }

    protected void btn_XoaAnh_Click(object sender, EventArgs e)
    {
        // Relies on this button being shown only while ViewState holds a picture.
        string AnhDaiDien = this.ViewState["AnhDaiDien"].ToString();
        string anhdaidienthumbpath = Server.MapPath("../images/sanpham/thumb/" + AnhDaiDien);
        string anhdaidienpath = Server.MapPath("../images/sanpham/" + AnhDaiDien);
        // File.Delete does nothing when the file is absent, so removing a picture twice does not
        // throw; the shared placeholder is left alone, as ChiTietSanPham's delete does.
        if (AnhDaiDien != "noimage.jpg")
        {
            File.Delete(anhdaidienthumbpath);
            File.Delete(anhdaidienpath);
        }
        this.ViewState["AnhDaiDien"] = null;
        // The product drops the deleted picture at once, so a cancel does not leave it pointing
        // at files that are gone.
        SanPham _sanpham = SanPham_BLL.LayRaTheoID(long.Parse(Request.QueryString["ID"].ToString()));
        _sanpham.AnhDaiDien = "noimage.jpg";
        SanPham_BLL.Sua(_sanpham);
        // Clearing the image and showing the upload controls lets a new picture be chosen on the
        // same page.
        this.img_Anh.ImageUrl = "";
        ful_Anh.Visible = true;
        btnUpload.Visible = true;
        btn_XoaAnh.Visible = false;
    }


    protected void btn_HuyBo_Click(object sender, EventArgs e)
    {
        Response.Redirect("DanhSachSanPham.aspx");
    }
    #endregion

    #region Xu ly lai control
    /// <summary>
    /// The placeholder is added only on the first request; on postbacks the items, placeholder
    /// included, return from view state.
    /// </summary>
    protected void ddl_NLSP_PreRender(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            ListItem _templistitem = new ListItem("--- Hãy chọn ---", "");
            this.ddl_NLSP.Items.Insert(0, _templistitem);
        }
    }
    protected void ddl_LSP_PreRender(object sender, EventArgs e)
    {
        // Checked on every render because ddl_LSP is rebound when the group changes, which drops
        // the placeholder; Contains compares text and value, so the placeholder is never doubled.
        ListItem _templistitem = new ListItem("--- Hãy chọn ---", "");
        if (!this.ddl_LSP.Items.Contains(_templistitem))
        {
            this.ddl_LSP.Items.Insert(0, _templistitem);
        }
    }
    #endregion
}
