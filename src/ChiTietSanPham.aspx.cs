/*
 * Shows one SanPham record picked by the ID query value. Its LoaiSanPham, NhomLoaiSanPham and
 * DonViTienTe are looked up in a chain and held in four protected fields, which Page.DataBind
 * binds. The edit and classify buttons pass the same ID on to other pages. The delete button
 * removes the record's two image files, calls SanPham_BLL.Xoa and returns to DanhSachSanPham.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class quantri_ChiTietSanPham : System.Web.UI.Page
{
    /// <summary>
    /// Protected so the page markup can reach them. Each starts as a new instance and is replaced
    /// in Page_Load only when an ID is given.
    /// </summary>
    protected SanPham _sanpham = new SanPham();
    protected NhomLoaiSanPham _nhomLoaiSanPham = new NhomLoaiSanPham();
    protected LoaiSanPham _loaiSanPham = new LoaiSanPham();
    protected DonViTienTe _donViTienTe = new DonViTienTe();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["ID"] != null)
        {
            // long.Parse throws a FormatException on a non-numeric ID, so such a request never
            // reaches the lookups.
            long id = long.Parse(Request.QueryString["ID"].ToString());

            this._sanpham = SanPham_BLL.LayRaTheoID(id);
            // Each lookup takes a key from the previous result: the record's LSP_ID finds the
            // type, and that type's NLSP_ID finds the group. The order of these calls is therefore
            // fixed.
            this._loaiSanPham = LoaiSanPham_BLL.LayRaTheoID(this._sanpham.LSP_ID);
            this._nhomLoaiSanPham = NhomLoaiSanPham_BLL.LayRaTheoID(this._loaiSanPham.NLSP_ID);
            this._donViTienTe = DonViTienTe_BLL.LayRaTheoID(this._sanpham.DonViTienTeID);
            // The checkbox is only ever set here, never cleared, so it keeps its default state for
            // ids that KiemTraSanPhamHot rejects.
            if (SanPham_BLL.KiemTraSanPhamHot(id) )
            {
                this.chk_SanPhamHot.Checked = true;
            }
            // Binds the whole page after all four fields are filled; binding earlier would use the
            // empty starting instances.
            this.Page.DataBind();
        }
        else
        {
            // Without an ID there is nothing to show, so the request goes back to the list.
            Response.Redirect("DanhSachSanPham.aspx");
        }
    }
    protected void btn_Sua_Click(object sender, EventArgs e)
    {
        string ID = Request.QueryString["ID"].ToString();
        Response.Redirect("SuaSanPham.aspx?ID=" + ID);
    }
    protected void btn_Xoa_Click(object sender, EventArgs e)
    {
        long id = long.Parse(Request.QueryString["ID"].ToString());
        SanPham sanPham = SanPham_BLL.LayRaTheoID(id);
        //delete file
        string _path_thumb_oldFile = Server.MapPath("../images/sanpham/thumb/" + sanPham.AnhDaiDien);
        // Both paths come from the stored AnhDaiDien value, which the upload pages write as a
        // dd-MM-yyyy folder plus the file name. The thumbnail and the full picture therefore share
        // one relative name under different roots.
        string _path_oldFile = Server.MapPath("../images/sanpham/" + sanPham.AnhDaiDien);
        // The shared placeholder name is skipped, so deleting one record does not remove the
        // picture that other records fall back on.
        if (sanPham.AnhDaiDien != "noimage.jpg")
        {
            if (System.IO.File.Exists(_path_thumb_oldFile))
                System.IO.File.Delete(_path_thumb_oldFile);
            if (System.IO.File.Exists(_path_oldFile))
                System.IO.File.Delete(_path_oldFile);
        }
        // The record is read first because its picture name is needed. Files are removed before
        // the record itself.
        SanPham_BLL.Xoa(id);
        Response.Redirect("DanhSachSanPham.aspx");
    }
    protected void btnQuayLai_Click(object sender, EventArgs e)
    {
        Response.Redirect("DanhSachSanPham.aspx");
    }
    protected void btnPhanLoaiSanPham_Click(object sender, EventArgs e)
    {
        string ID = Request.QueryString["ID"].ToString();
        Response.Redirect("PhanLoaiSanPham.aspx?ID=" + ID);
    }
    
   
}
