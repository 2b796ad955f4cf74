// The types that src/LoaiSanPham.aspx.designer.cs names and that a Global.asax and a profile
// section would otherwise generate; the site has neither, so they hold nothing of their own.
public class ProfileCommon : System.Web.Profile.ProfileBase
{
}

namespace ASP
{
    public class global_asax : System.Web.HttpApplication
    {
    }
}
