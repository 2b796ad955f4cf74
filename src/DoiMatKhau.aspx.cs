/*
 * Changes the signed-in user's password through ASP.NET Membership once the page's validators
 * pass, looking the user up by the current identity name.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;

public partial class quantri_DoiMatKhau : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void btnChangePass_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            MembershipUser _user = Membership.GetUser(HttpContext.Current.User.Identity.Name);
                  // ChangePassword returns false when the old password does not match, which is
                  // reported here as a mismatch.
                  if (_user.ChangePassword(txtOldPassword.Text,txtNewPassword.Text))
                  {
                      lblMessage.Text = "Thay đổi mật khẩu thành công";
                  }
                  else
                  {
                      lblMessage.Text = "Mật khẩu cũ không khớp!";
                  }
        }
    }
}
