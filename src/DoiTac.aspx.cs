/*
 * Manages partners: a repeater lists them, and one form both adds and edits, with uploaded logos
 * saved at two sizes. View state carries the form across postbacks: DT_ID holds the ID being
 * edited, or null for a new partner, and AnhDaiDien holds the logo path relative to the image
 * folders. Page_Load handles delete and edit posts, then rebinds the list on every request before
 * the button handlers run. Saving and cancelling reset the form and both keys.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;


public partial class quantri_DoiTac : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Form.Get(postEventSourceID) != null)
        {
            string eventSourceID = Request.Form.Get(postEventSourceID).ToString();
            string eventArgument = Request.Form.Get(postEventArgumentID).ToString();
            if (eventSourceID.Equals("xoa_DT"))
            {
                long ID = long.Parse(eventArgument);
                DoiTac_BLL.Xoa(ID);
                // Clearing DT_ID means a save after the delete creates a new partner instead of
                // editing the removed one.
                ViewState["DT_ID"] = null;
            }
            if (eventSourceID.Equals("sua_DT"))
            {
                long ID = long.Parse(eventArgument);
                DoiTac doitac = DoiTac_BLL.LayRaTheoID(ID);
                txt_Ten.Text = doitac.Ten;
                img_Anh.ImageUrl = "../images/doitac/thumb/" + doitac.Anh;
                ViewState["AnhDaiDien"] = doitac.Anh;
                ful_Anh.Visible = true;
                // A partner without a logo has nothing to delete.
                btn_XoaAnh.Visible = doitac.Anh != null;
                txtWebsite.Text = doitac.Website;
                txtSTT.Text = doitac.SoThuTu.ToString();
                ViewState["DT_ID"] = ID.ToString();
            }
        }

        
        // Page.DataBind binds every control and data-binding expression on the page. The message
        // is hidden here and shown again only by a save handler, which runs after this.
        rpt_DT.DataSource = DoiTac_BLL.LayRaTatCa();
        Page.DataBind();
        ltlMessage.Visible = false;
    }
    protected void btn_LuuLai_Click(object sender, EventArgs e)
    {
        if (ViewState["DT_ID"] == null)
        {
            DoiTac doitac = new DoiTac();
            doitac.Ten = txt_Ten.Text;
            if (ViewState["AnhDaiDien"] != null)
            {
                doitac.Anh = ViewState["AnhDaiDien"].ToString();
            }
            doitac.Website = txtWebsite.Text;
            // SoThuTu is parsed from the text box, so an empty or non-numeric value throws before
            // anything is stored.
            doitac.SoThuTu = long.Parse(txtSTT.Text);

            DoiTac_BLL.ThemMoi(doitac);
            ltlMessage.Text = "Thêm mới thành công!";
            ltlMessage.Visible = true;

            CapNhatBangDanhSach();
        }
        else
        {
            long ID = long.Parse(ViewState["DT_ID"].ToString());
            DoiTac doitac = DoiTac_BLL.LayRaTheoID(ID);
            doitac.Ten = txt_Ten.Text;
            // With no logo in view state the stored logo is kept, because Anh is only overwritten
            // when a value is present.
            if (ViewState["AnhDaiDien"] != null)
            {
                doitac.Anh = ViewState["AnhDaiDien"].ToString();
            }
            doitac.Website = txtWebsite.Text;
            doitac.SoThuTu = long.Parse(txtSTT.Text);
            DoiTac_BLL.Sua(doitac);

            ltlMessage.Text = "Sửa thành công!";
            ltlMessage.Visible = true;

            CapNhatBangDanhSach();
        }
    }
    private void CapNhatBangDanhSach()
    {
        txt_Ten.Text = "";
        img_Anh.ImageUrl = "";
        ful_Anh.Visible = true;
        btnUpload.Visible  = true;
        btn_XoaAnh.Visible = false;
        txtWebsite.Text = "";
        txtSTT.Text = "";
        ViewState["DT_ID"] = null;
        ViewState["AnhDaiDien"] = null;
        rpt_DT.DataSource = DoiTac_BLL.LayRaTatCa();
        Page.DataBind();
    }
    /// <summary>
    /// Cancel clears the form without rebinding, since Page_Load has already bound the list on this
    /// request.
    /// </summary>
    protected void btn_HuyBo_Click(object sender, EventArgs e)
    {
        txt_Ten.Text = "";
        img_Anh.ImageUrl = "";
        ful_Anh.Visible = false;
        btn_XoaAnh.Visible = false;
        txtWebsite.Text = "";
        txtSTT.Text = "";
        ViewState["DT_ID"] = null;
        ViewState["AnhDaiDien"] = null;
    }
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        // The GUID name keeps the upload's extension, so "logo.png" becomes "<guid>.png" in a
        // folder named by today's date as dd-MM-yyyy. CreateDirectory does nothing when the folder
        // already exists.
        string fileName = Guid.NewGuid().ToString() + Path.GetExtension(ful_Anh.FileName);

        DateTime dtNow = DateTime.Now;
        string thuMuc = String.Format("{0:dd-MM-yyyy}", dtNow);

        string thuMucAnh = "../images/doitac/";

        Directory.CreateDirectory(Server.MapPath(thuMucAnh + thuMuc));
        string fileSave = thuMucAnh + thuMuc + "/" + fileName;
        string filePath = Server.MapPath(fileSave);
        ThaoTacVoiAnh.ResizeFromStream(filePath, 220, ful_Anh.FileContent);

        string thumb = "../images/doitac/thumb/";
        Directory.CreateDirectory(Server.MapPath(thumb + thuMuc));

        string fileSaveThumb = thumb + thuMuc + "/" + fileName;
        filePath = Server.MapPath(fileSaveThumb);
        // The same posted stream feeds both copies, 220 for the main folder and 150 for the thumb
        // folder, and is closed after the second.
        ThaoTacVoiAnh.ResizeFromStream(filePath, 150, ful_Anh.FileContent);
        ful_Anh.FileContent.Close();

        // Only the date folder and file name are kept, so the same value works under both the main
        // folder and the thumb folder.
        ViewState["AnhDaiDien"] = thuMuc + "/" + fileName;
        img_Anh.ImageUrl = "../images/doitac/thumb/" + thuMuc + "/" + fileName;
        ful_Anh.Visible = false;
        btnUpload.Visible = false;
        btn_XoaAnh.Visible = true;
    }
    protected void btn_XoaAnh_Click(object sender, EventArgs e)
    {
        string anh = ViewState["AnhDaiDien"].ToString();
        string fileSaveThumb = Server.MapPath("../images/doitac/thumb/" + anh);
        string fileResize = Server.MapPath("../images/doitac/" + anh);
        File.Delete(fileSaveThumb);
        File.Delete(fileResize);
        ViewState["AnhDaiDien"] = null;
        // When the partner being edited had this logo, its record drops it at once, so neither
        // a save nor a cancel leaves it pointing at the deleted files.
        if (ViewState["DT_ID"] != null)
        {
            DoiTac doitac = DoiTac_BLL.LayRaTheoID(long.Parse(ViewState["DT_ID"].ToString()));
            if (doitac.Anh == anh)
            {
                doitac.Anh = null;
                DoiTac_BLL.Sua(doitac);
            }
        }
        ful_Anh.Visible = true;
        btnUpload.Visible = true;
        btn_XoaAnh.Visible = false;
    }
}
