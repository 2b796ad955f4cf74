using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class quantri_Baogiao : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The config key "baogia" holds only the file name; the folder is fixed to baogia.
        string tenFile = CauHinhHeThong_BLL.LayRaTheoKhoa("baogia").GiaTriKhoa;

        string filePath = Server.MapPath("../baogia/") + tenFile;

        if (System.IO.File.Exists(filePath))
        {
            ltlTenFile.Text = tenFile;
            ltlNgayTao.Text = String.Format("{0:dd/MM/yyyy HH:mm}", System.IO.File.GetCreationTime(filePath));
            ltlNgaySua.Text = String.Format("{0:dd/MM/yyyy HH:mm}", System.IO.File.GetLastWriteTime(filePath));
        }
    }
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        if (fileBaoGia.HasFile)
        {
            string thuMucBaoGia = System.IO.Path.GetFullPath(Server.MapPath("../baogia/"));
            // GetFileName drops any folder part the browser sent with the name.
            string tenFileMoi = System.IO.Path.GetFileName(fileBaoGia.FileName);
            string fileSave = System.IO.Path.GetFullPath(System.IO.Path.Combine(thuMucBaoGia, tenFileMoi));
            // After full-path resolution the target must sit directly inside the price-list
            // folder; the trailing separator stops a sibling folder whose name starts the same
            // from matching. Only document types are taken, so no page the server runs (such as
            // .aspx) lands in this web-served folder.
            if (string.IsNullOrEmpty(tenFileMoi)
                || Array.IndexOf(new[] { ".xls", ".xlsx", ".doc", ".docx", ".pdf", ".zip", ".rar" }, System.IO.Path.GetExtension(tenFileMoi).ToLowerInvariant()) < 0
                || !fileSave.StartsWith(thuMucBaoGia.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            CauHinhHeThong baogia = CauHinhHeThong_BLL.LayRaTheoKhoa("baogia");
            string filePath = Server.MapPath("../baogia/") + baogia.GiaTriKhoa;

            // The previous file is removed first, so only one price list is kept in the folder.
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }

            fileBaoGia.SaveAs(fileSave);

            // The stored name is updated only after the save succeeds.
            baogia.GiaTriKhoa = tenFileMoi;
            CauHinhHeThong_BLL.Sua(baogia);

            // Redirecting reloads the page so Page_Load shows the new file's name and times.
            Response.Redirect("Baogiao.aspx");
        }
    }
}
