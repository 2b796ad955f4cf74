/*
 * Edits the TinTuc record named by the ID query value, including one picture kept as a pair of
 * files: a copy resized with 540 and a thumbnail resized with 150, both under a dd-MM-yyyy folder.
 * ViewState key AnhDaiDien holds the picture's relative name across postbacks, and the upload and
 * delete buttons change it and swap which picture controls are visible. Saving copies the form
 * fields and that name into a freshly read record and passes it to TinTuc_BLL.Sua. On each
 * postback the rich-text editor value is stored in Page_Load and put back in Page_PreRender.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class quantri_SuaTinTuc : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            if (Request.QueryString["ID"] != null)
            {
                long _tintuc_id = long.Parse(Request.QueryString["ID"].ToString());
                TinTuc _tt = TinTuc_BLL.LayRaTheoID(_tintuc_id);
                txt_TieuDe.Text = _tt.TieuDe;
                txt_GioiThieu.Text = _tt.GioiThieu;

                // The placeholder has no file under images/TinTuc/thumb, so the preview URL is set
                // only for a real picture.
                if (_tt.Anh != "noimage.jpg")
                {
                    img_Anh.ImageUrl = "../images/TinTuc/thumb/" + _tt.Anh;                    
                }
                txt_ThongTinChiTiet.Value = _tt.ChiTiet;
                // The controls first take the has-picture state; the placeholder case then flips
                // them so upload is shown and delete is hidden.
                this.ful_Anh.Visible = false;
                this.btnUpload.Visible = false;
                this.btn_XoaAnh.Visible = true;
                if (_tt.Anh == "noimage.jpg")
                {
                    this.btn_XoaAnh.Visible = false;
                    this.ful_Anh.Visible = true;
                    this.btnUpload.Visible = true;
                }
                // Holds the relative name as stored, in dd-MM-yyyy/file form, or the placeholder
                // name.
                this.ViewState["AnhDaiDien"] = _tt.Anh;
            }
            else
            {
                Response.Redirect("DanhSachTinTuc.aspx");
            }
        }
        else
        {
            // The posted editor text is kept here and written back in Page_PreRender, after the
            // click handlers have run, so the editor shows what was typed.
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
        long _tintuc_id = long.Parse(Request.QueryString["ID"].ToString());
        TinTuc _tt = TinTuc_BLL.LayRaTheoID(_tintuc_id);
        _tt.TieuDe = this.txt_TieuDe.Text;
        _tt.GioiThieu = this.txt_GioiThieu.Text;
        // The placeholder is used when the ViewState name is null, which is what btn_XoaAnh_Click
        // leaves if nothing is uploaded afterwards.
        _tt.Anh = "noimage.jpg";
        if (this.ViewState["AnhDaiDien"] != null)
            _tt.Anh = this.ViewState["AnhDaiDien"].ToString();

        _tt.ChiTiet = this.txt_ThongTinChiTiet.Value;

        TinTuc_BLL.Sua(_tt);

        Response.Redirect("ChiTietTinTuc.aspx?ID=" + _tintuc_id.ToString());
    }
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        // A new GUID name keeps the uploaded file's extension, so photo.png becomes a GUID
        // followed by .png, and two uploads never share a name.
        string _file_Name = Guid.NewGuid().ToString() + System.IO.Path.GetExtension(ful_Anh.FileName);

        DateTime dtNow = DateTime.Now;
        // Folder named by the day in dd-MM-yyyy form; CreateDirectory does nothing when the folder
        // already exists.
        string strThuMuc = String.Format("{0:dd-MM-yyyy}", dtNow);

        System.IO.Directory.CreateDirectory(Server.MapPath("../images/TinTuc/" + strThuMuc));
        string _path = "../images/TinTuc/" + strThuMuc + "/" + _file_Name;
        string _path_server = Server.MapPath(_path);
        ThaoTacVoiAnh.ResizeFromStream(_path_server, 540, ful_Anh.FileContent);

        System.IO.Directory.CreateDirectory(Server.MapPath("../images/TinTuc/thumb/" + strThuMuc));
        string _path_thumb = "../images/TinTuc/thumb/" + strThuMuc + "/" + _file_Name;
        _path_server = Server.MapPath(_path_thumb);
        // The thumbnail uses the same folder and file name as the full copy, so one relative name
        // finds both.
        ThaoTacVoiAnh.ResizeFromStream(_path_server, 150, ful_Anh.FileContent);

        // Closed only after both resized copies have been written from it.
        ful_Anh.FileContent.Close();
        // Only the part below the root is stored; save, delete and display each add the root they
        // need.
        this.ViewState["AnhDaiDien"] = strThuMuc + "/" + _file_Name;
        this.img_Anh.ImageUrl = "../images/TinTuc/thumb/" + strThuMuc + "/" + _file_Name;

        this.ful_Anh.Visible = false;
        this.btnUpload.Visible = false;
        this.btn_XoaAnh.Visible = true;
    }
    protected void btn_XoaAnh_Click(object sender, EventArgs e)
    {
        // Needs a name in ViewState; this button is visible only after a picture was loaded or
        // uploaded, and ToString on a null entry throws.
        string _file_Name_oldfile = this.ViewState["AnhDaiDien"].ToString();
        string _path_thumb_oldFile = Server.MapPath("../images/TinTuc/thumb/" + _file_Name_oldfile);
        string _path_oldFile = Server.MapPath("../images/TinTuc/" + _file_Name_oldfile);
        System.IO.File.Delete(_path_thumb_oldFile);
        System.IO.File.Delete(_path_oldFile);
        this.ViewState["AnhDaiDien"] = null;
        // The article drops the deleted picture at once, so a cancel does not leave it pointing
        // at files that are gone.
        TinTuc _tt = TinTuc_BLL.LayRaTheoID(long.Parse(Request.QueryString["ID"].ToString()));
        _tt.Anh = "noimage.jpg";
        TinTuc_BLL.Sua(_tt);

        this.ful_Anh.Visible = true;
        this.btnUpload.Visible = true;
        this.btn_XoaAnh.Visible = false;
    }
    protected void btn_HuyBo_Click(object sender, EventArgs e)
    {
        Response.Redirect("DanhSachTinTuc.aspx");
    }
    protected void ddl_LTT_PreRender(object sender, EventArgs e)
    {
        
    }
}
