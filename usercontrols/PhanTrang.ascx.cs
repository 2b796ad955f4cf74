using System;
using System.Web.UI;

/// <summary>
/// The pager of the list pages: a link per page that posts back __doPostBack('PageIndex','N'),
/// which the page reads in its Page_Load; the current page is shown without a link.
/// </summary>
public partial class usercontrols_PhanTrang : System.Web.UI.UserControl
{
    public int TotalRecord
    {
        get { return ViewState["TotalRecord"] == null ? 0 : (int)ViewState["TotalRecord"]; }
        set { ViewState["TotalRecord"] = value; }
    }

    /// <summary>The page shown, from 1.</summary>
    public int CurrentPageIndex
    {
        get { return ViewState["CurrentPageIndex"] == null ? 1 : (int)ViewState["CurrentPageIndex"]; }
        set { ViewState["CurrentPageIndex"] = value; }
    }

    public int PageSize
    {
        get { return ViewState["PageSize"] == null ? 15 : (int)ViewState["PageSize"]; }
        set { ViewState["PageSize"] = value; }
    }

    protected override void OnPreRender(EventArgs e)
    {
        base.OnPreRender(e);
        // Makes the page render __doPostBack, which the links call.
        Page.ClientScript.GetPostBackEventReference(this, "");
    }

    protected override void Render(HtmlTextWriter writer)
    {
        int soTrang = (TotalRecord + PageSize - 1) / PageSize;
        if (soTrang <= 1)
            return;
        writer.Write("<div class=\"phantrang\">Trang: ");
        for (int i = 1; i <= soTrang; i++)
        {
            if (i == CurrentPageIndex)
                writer.Write("<b>" + i + "</b> ");
            else
                writer.Write("<a href=\"javascript:__doPostBack('PageIndex','" + i + "')\">" + i + "</a> ");
        }
        writer.Write("</div>");
    }
}
