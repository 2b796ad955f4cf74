/*
 * Maintains HoTroTrucTuyen entries on one page: a repeater lists all of them, and a single form
 * adds a new entry or edits an existing one. ViewState key HTTT_ID holds the id being edited. When
 * it is null the save button inserts; otherwise it updates that id. Row delete and edit arrive as
 * raw postbacks named xoa_HTTT and sua_HTTT, and the list is rebound on every load and again after
 * a save.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class quantri_HoTroTrucTuyen : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Reads the standard __EVENTTARGET and __EVENTARGUMENT fields posted by the row scripts;
        // the argument is the row's id.
        if (Request.Form.Get(postEventSourceID) != null)
        {
            string PostBackControl = Request.Form.Get(postEventSourceID).ToString();
            string Value = Request.Form.Get(postEventArgumentID).ToString();
            if (PostBackControl.Equals("xoa_HTTT"))
            {
                long id = long.Parse(Value);
                HoTroTrucTuyen_BLL.Xoa(id);
                // Clears the edit target so a later save does not try to update the deleted id.
                this.ViewState["HTTT_ID"] = null;
            }
            if (PostBackControl.Equals("sua_HTTT"))
            {
                long id = long.Parse(Value);
                HoTroTrucTuyen _httt = HoTroTrucTuyen_BLL.LayRaTheoID(id);
                this.txt_Ten.Text = _httt.Ten;
                this.txt_ChucVu.Text = _httt.ChucVu;
                this.txtYahoo.Text = _httt.NickYahoo;
                this.txtDienThoai.Text = _httt.DienThoai;
                // Kept as a string in ViewState so it is still there on the postback that saves
                // the form.
                this.ViewState["HTTT_ID"] = id.ToString();
            }
        }
        this.rpt_HTTT.DataSource = HoTroTrucTuyen_BLL.LayRaTatCa();
        // Binds the whole page on every request, before any click handler runs, so a save must
        // rebind to show its change.
        this.DataBind();

        // Hidden on each load; a save handler runs later in the cycle and shows it again, so the
        // message appears only for the request that saved.
        this.ltlMessage.Visible = false;
    }
    protected void btn_LuuLai_Click(object sender, EventArgs e)
    {
        // A null edit target means the form is a new entry rather than an edit.
        if (this.ViewState["HTTT_ID"] == null)
        {
            HoTroTrucTuyen _httt = new HoTroTrucTuyen();
            _httt.Ten = txt_Ten.Text;
            _httt.ChucVu = txt_ChucVu.Text;
            _httt.NickYahoo = txtYahoo.Text;
            _httt.DienThoai = txtDienThoai.Text;
            HoTroTrucTuyen_BLL.ThemMoi(_httt);
            this.ltlMessage.Text = "Thêm mới thành công!";
            this.ltlMessage.Visible = true;
            CapNhatBangDanhSach();
        }
        else
        {
            long id = long.Parse(this.ViewState["HTTT_ID"].ToString());
            HoTroTrucTuyen _httt = HoTroTrucTuyen_BLL.LayRaTheoID(id);
            _httt.Ten = txt_Ten.Text;
            _httt.ChucVu = txt_ChucVu.Text;
            _httt.NickYahoo = txtYahoo.Text;
            _httt.DienThoai = txtDienThoai.Text;
            HoTroTrucTuyen_BLL.Sua(_httt);
            this.ltlMessage.Text = "Sửa thành công!";
            this.ltlMessage.Visible = true;
            CapNhatBangDanhSach();
        }
        
    }
    /// <summary>
    /// Clears the form and the edit target and rebinds, because the list bound in Page_Load was
    /// read before the save.
    /// </summary>
    private void CapNhatBangDanhSach()
    {
        this.txt_Ten.Text = "";
        this.txt_ChucVu.Text = "";
        this.txtYahoo.Text = "";
        this.txtDienThoai.Text = "";
        this.ViewState["HTTT_ID"] = null;
        this.rpt_HTTT.DataSource = HoTroTrucTuyen_BLL.LayRaTatCa();
        this.DataBind();
    }
    /// <summary>
    /// Only resets the form and the edit target; the list stays as Page_Load bound it.
    /// </summary>
    protected void btn_HuyBo_Click(object sender, EventArgs e)
    {
       
            this.txt_Ten.Text = "";
            this.txt_ChucVu.Text = "";
            this.txtYahoo.Text = "";
            this.txtDienThoai.Text = "";
            this.ViewState["HTTT_ID"] = null;
      
    }
}
