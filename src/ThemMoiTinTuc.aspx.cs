/*
 * Creates a news item from a form with a title, an introduction, a rich-text body and an optional
 * picture, then opens the item's detail page. ViewState["AnhDaiDien"] holds the picture's relative
 * path between postbacks. Upload stores two resized copies under a per-day folder, removal deletes
 * them, and save writes the path into the new item. The body text is copied into ViewState on each
 * postback and restored in Page_PreRender.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

public partial class quantri_ThemMoiTinTuc : System.Web.UI.Page
{
    #region Load du lieu

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
        }
        else
        {
            // Copied on every postback so Page_PreRender can put the posted text back into the
            // box.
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
        TinTuc _tintuc = new TinTuc();
        _tintuc.TieuDe = this.txt_TieuDe.Text;
        _tintuc.GioiThieu = this.txt_GioiThieu.Text;
        // Every item is saved under type 1, since no type choice is read from the form.
        _tintuc.LoaiTin_ID = 1;
        // Stays the placeholder when nothing was uploaded or the picture was removed.
        _tintuc.Anh = "noimage.jpg";
        if (this.ViewState["AnhDaiDien"] != null)
        {
            _tintuc.Anh = this.ViewState["AnhDaiDien"].ToString();
        }
        _tintuc.ChiTiet = this.txt_ThongTinChiTiet.Value;
        // ThemMoi returns the new item's ID, which the detail page needs in its query string.
        long id = TinTuc_BLL.ThemMoi(_tintuc);
        Response.Redirect("ChiTietTinTuc.aspx?ID=" + id.ToString());
    }

    protected void ddl_LTT_DataBound(object sender, EventArgs e)
    {

    }
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        // The GUID name keeps uploads from colliding; only the extension comes from the uploaded
        // file.
        string FileName = Guid.NewGuid().ToString() + Path.GetExtension(ful_Anh.FileName);

        // Đưa hình vào thư mục trên server
        DateTime thoiDiemHienTai = System.DateTime.Now;
        // One folder per day, named day-month-year; CreateDirectory does nothing if the folder
        // already exists.
        string thu_muc_anh = string.Format("{0:dd-MM-yyyy}", thoiDiemHienTai);
        Directory.CreateDirectory(Server.MapPath("../images/TinTuc/" + thu_muc_anh));// Tạo thư mục chứa hình
        string StringPathHinh = "../images/TinTuc/" + thu_muc_anh + "/" + FileName;
        string fileLocation =Server.MapPath(StringPathHinh);
        ThaoTacVoiAnh.ResizeFromStream(fileLocation, 540, this.ful_Anh.FileContent);

        //Uploat hình thu nhỏ
        Directory.CreateDirectory(Server.MapPath("../images/TinTuc/thumb/" + thu_muc_anh));// Tạo thư mục chứa hình
        string StringPathHinhThuNho = "../images/TinTuc/thumb/"+ thu_muc_anh+"/" + FileName;
        fileLocation = Server.MapPath(StringPathHinhThuNho);
        // The thumbnail is made from the same stream as the full copy, and the stream is closed
        // only after both are written.
        ThaoTacVoiAnh.ResizeFromStream(fileLocation, 150,this.ful_Anh.FileContent);
        ful_Anh.FileContent.Close();

        //Lưu
        this.ViewState["AnhDaiDien"] = thu_muc_anh + "/" + FileName;

        //HienThi
        img_Anh.ImageUrl = "../images/TinTuc/thumb/" + thu_muc_anh +"/"+ FileName;
        // Hiding the upload controls keeps one picture per item; removing it shows them again.
        ful_Anh.Visible = false;
        btnUpload.Visible = false;
        btn_XoaAnh.Visible = true;
    }

    protected void btn_XoaAnh_Click(object sender, EventArgs e)
    {
        // Relies on the remove button being shown only after an upload has set ViewState.
        string AnhDaiDien = this.ViewState["AnhDaiDien"].ToString();
        string anhdaidienthumbpath = Server.MapPath("../images/TinTuc/thumb/" + AnhDaiDien);
        string anhdaidienpath=Server.MapPath("../images/TinTuc/" + AnhDaiDien);
        File.Delete(anhdaidienthumbpath);
        File.Delete(anhdaidienpath);
        // Clearing the path makes the next save fall back to the placeholder.
        this.ViewState["AnhDaiDien"] = null;
        ful_Anh.Visible = true;
        btnUpload.Visible = true;
        btn_XoaAnh.Visible = false;
    }
    #endregion
}
