/*
 * Logs a company in by fetching the stored hash for the typed email and re-hashing the typed
 * password with it through DAL.Hash. On a match it stores the email in session and redirects.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;

public partial class Home : System.Web.UI.Page
{
    DAL d = new DAL();
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        DataTable dt = d.UPassword(txtEmailId.Text);
        if (dt.Rows.Count > 0 && dt.Rows[0]["Password"].ToString() == d.Hash(txtPassword.Text, dt.Rows[0]["Password"].ToString()))
        {
            Session["UserAuthentication"] = txtEmailId.Text;
            Response.Redirect("~/Company/Company_Homepage.aspx");
        }
        else
        {
            lblmsg.Text = "Wrong E-mail Id or Password";
        }
    }
}
