/*
 * Lets a signed-in user change their password. The old password typed in is checked against the
 * stored value for the session's user ID, and only then is the change sent to the data layer, with
 * Label1 reporting the outcome.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class Company_ChangePassword : System.Web.UI.Page
{
    DAL d = new DAL();
    BAL b = new BAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Entered on the first load and also on any postback whose session has lost the user ID,
        // so an expired session is caught before a button handler runs.
        if (!IsPostBack || Session["UserAuthentication"] == null)
        {
            if (Session["UserAuthentication"] == null)
            {
                Session.Abandon();
                Response.Redirect("~/Home.aspx");
                Response.Cache.SetExpires(DateTime.Now.AddMinutes(-1));
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.Cache.SetNoStore();
            }
        }
    }
    protected void btnCP_Click(object sender, EventArgs e)
    {
        string oldpwd = txtOldpwd.Text;
        string newpwd = txtNewpwd.Text;
        string userID = Session["UserAuthentication"].ToString();
        // Assumes the lookup for this user ID returns at least one row; that row's stored Password
        // value is kept in v.
        string v = d.UPassword(userID).Rows[0]["Password"].ToString();
        // The stored value is passed to Hash together with the typed old password, and the old
        // password is accepted only when the result equals the stored value exactly.
        if (v == d.Hash(oldpwd, v))
        {
            int i = d.Changepassword(oldpwd, newpwd, userID);
            if (i > 0)
            {
                Label1.Text = "Password Successfully Changed";
            }
            else
            {
                Label1.Text = "Password not Changed";
            }
        }
        else
        {
            Label1.Text = "Password not Changed";
        }
    }
    protected void btnCP1_Click(object sender, EventArgs e)
    {
        // Clears all three password boxes without touching the session or the stored password.
        txtOldpwd.Text = "";
        txtNewpwd.Text = "";
        txtConfipwd.Text = "";
    }
}
