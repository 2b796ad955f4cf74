using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class quantri_DanhSachTinTuc : System.Web.UI.Page
{
    private int pageIndex = 1;
    private int pageSize = 15;
    protected int totalRecord;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            this.ddl_LTT.DataSource = LoaiTinTuc_BLL.LayRaTatCa();
            this.ddl_LTT.DataBind();

            this.rpt_DS_TinTuc.DataSource = TinTuc_BLL.LayRaTheoLoaiTinTuc(0, pageIndex, pageSize,out totalRecord);
            this.rpt_DS_TinTuc.DataBind();
            this.control_PhanTrang.TotalRecord = totalRecord;
        }
        if (Request.Params.Get(postEventSourceID) != null)
        {
            string PostBackControl = Request.Params.Get(postEventSourceID).ToString();
            string Value = Request.Params.Get(postEventArgumentID).ToString();
            if (PostBackControl.Equals("xoa_TT"))
            {
                long id = long.Parse(Value);
                TinTuc_BLL.Xoa(id);

                this.rpt_DS_TinTuc.DataSource = TinTuc_BLL.LayRaTheoLoaiTinTuc(0, pageIndex, pageSize, out totalRecord);
                this.rpt_DS_TinTuc.DataBind();
                this.control_PhanTrang.TotalRecord = totalRecord;
            }
            if (PostBackControl.Equals("sua_TT"))
            {
                long id = long.Parse(Value);
                Response.Redirect("SuaTinTuc.aspx?ID=" + id);
            }

            //phân trang
            if (PostBackControl.Equals("PageIndex"))
            {
                this.pageIndex = int.Parse(Value);
                this.control_PhanTrang.CurrentPageIndex = this.pageIndex;

                this.rpt_DS_TinTuc.DataSource = TinTuc_BLL.LayRaTheoLoaiTinTuc(0, pageIndex, pageSize, out totalRecord);
                this.rpt_DS_TinTuc.DataBind();
                this.control_PhanTrang.TotalRecord = totalRecord;
            }
        }
    }
    protected void ddl_LTT_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!String.IsNullOrEmpty(this.ddl_LTT.SelectedValue))
        {
            long ltt_id = long.Parse(this.ddl_LTT.SelectedValue);
            this.rpt_DS_TinTuc.DataSource = TinTuc_BLL.LayRaTheoLoaiTinTuc(ltt_id, pageIndex, pageSize, out totalRecord);
            this.control_PhanTrang.TotalRecord = totalRecord;
            this.rpt_DS_TinTuc.DataBind();
        }
        else
        {
            this.rpt_DS_TinTuc.DataSource = TinTuc_BLL.LayRaTheoLoaiTinTuc(0, pageIndex, pageSize, out totalRecord);
            this.control_PhanTrang.TotalRecord = totalRecord;
            this.rpt_DS_TinTuc.DataBind();
        }
    }
    protected void ddl_LTT_DataBound(object sender, EventArgs e)
    {
        ListItem item = new ListItem("--- Tất cả ---", "");
        this.ddl_LTT.Items.Insert(0, item);
    }
}
